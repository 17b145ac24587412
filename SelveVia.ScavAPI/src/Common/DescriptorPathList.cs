/*
 * Stores descriptor paths in insertion order and answers lookups by asking each stored path's
 * IsValid whether it matches a query path. The bulk Add overloads and the string-based IsExists,
 * IndexOf and IsAnyExists overloads all turn their input into DescriptorPath objects and then
 * reuse the single-path versions. The filters (GetItemsByMetadataGroup, MetadataNamespaces,
 * MetadataTerms) build a query path with "*" in the parts the caller leaves open and keep the
 * entries whose IsValid accepts it. The lists they return are new collections, but
 * GetItemsByMetadataGroup puts the same DescriptorPath objects into its result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelveVia.ScavAPI.Collections;
using FMLog = SelveVia.ScavAPI.Log.Log.FMLog;

namespace SelveVia.ScavAPI.Common {

    /// <summary>
    /// Коллекция, предназначеная для хранения пути описателей (<see cref="DescriptorPath">DescriptorPath</see>).<br/>
    /// </summary>
    public sealed class DescriptorPathList : SonicCollectionBase {

        #region Public Constructor

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public DescriptorPathList()
            : base() {
        }

        /// <summary>
        /// Each string goes through Add(String), so strings for which DescriptorPath.Create returns
        /// null are dropped instead of stored.
        /// </summary>
        public DescriptorPathList(String[] asDescritorPaths)
            : this() {
            this.Add(asDescritorPaths);
        }

        public DescriptorPathList(DescriptorPath[] aDescritorPaths)
            : this() {
            this.Add(aDescritorPaths);
        }

        public DescriptorPathList(DescriptorPathList descritorPathList)
            : this() {
            this.Add(descritorPathList);
        }
        #endregion

        /// <summary>
        /// Hides the base indexer so that items come back typed; an index outside 0..Count-1 fails
        /// in the underlying list instead of returning null.
        /// </summary>
        public new DescriptorPath this[Int32 iIndex] {
            get {
                return (DescriptorPath)this.m_alObjects[iIndex];
            }
        }

        /// <summary>
        /// Returns Count after the whole array is added, not the index of any one item; a null
        /// array throws on Length.
        /// </summary>
        public Int32 Add(String[] asDescritorPaths) {
            for(int i = 0; i<asDescritorPaths.Length; i++) {
                this.Add(asDescritorPaths[i]);
            }
            return this.Count;
        }

        public Int32 Add(DescriptorPath[] aDescritorPaths) {
            for(int i = 0; i<aDescritorPaths.Length; i++) {
                this.Add(aDescritorPaths[i]);
            }
            return this.Count;
        }

        /// <summary>
        /// Copies item references from the other list one by one, so both lists then share the same
        /// DescriptorPath objects.
        /// </summary>
        public Int32 Add(DescriptorPathList descritorPathList) {
            for(int i = 0; i<descritorPathList.Count; i++) {
                this.Add(descritorPathList[i]);
            }
            return this.Count;
        }

        public new Int32 Remove(Int32 iIndex) {
            return base.Remove(iIndex);
        }

        public Int32 Add(DescriptorPath descriptorPath) {
            return base.Add(descriptorPath);
        }

        /// <summary>
        /// DescriptorPath.Create may return null; the string is then skipped and the current Count
        /// is returned, so the caller cannot tell that nothing was added from the return value
        /// alone.
        /// </summary>
        public Int32 Add(String sDescriptionPath) {
            DescriptorPath descriptionPath=DescriptorPath.Create(sDescriptionPath);
            if(descriptionPath!=null) {
                return this.Add(descriptionPath);
            }

            return this.Count;
        }

        /// <summary>
        /// Проверяем существует ли в коллекции путь описателя
        /// </summary>
        /// <param name="sDescriptorPath"></param>
        /// <returns></returns>
        public Boolean IsExists(String sDescriptorPath) {
            return this.IsExists(new DescriptorPath(sDescriptorPath));
        }

        /// <summary>
        /// Builds the query path from separate parts rather than parsing one string; matching then
        /// follows the same loop as the DescriptorPath overload.
        /// </summary>
        public Boolean IsExists(String[] asParts) {
            return this.IsExists(new DescriptorPath(asParts));
        }

        /// <summary>
        /// Проверяем существует ли в коллекции путь описателя.
        /// </summary>
        /// <param name="descriptorPath"></param>
        /// <returns></returns>
        public Boolean IsExists(DescriptorPath descriptorPath) {
            // A linear scan that stops at the first stored path whose IsValid accepts the query,
            // so the cost grows with Count and an empty list always answers false.
            for(int i = 0; i<this.Count; i++) {
                if(this[i].IsValid(descriptorPath)) {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// True only if every path of the argument is matched; an empty argument list gives true,
        /// because the loop never reaches the false branch.
        /// </summary>
        public Boolean IsExists(DescriptorPathList _descriptors) {
            for(Int32 i = 0; i<_descriptors.Count; i++) {
                if(!this.IsExists(_descriptors[i])) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The counterpart of the all-match IsExists above: it stops at the first match, and an
        /// empty argument gives false.
        /// </summary>
        public Boolean IsAnyExists(DescriptorPathList descritorPathList) {
            for(int i = 0; i<descritorPathList.Count; i++) {
                if(this.IsExists(descritorPathList[i])) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Wraps the input in a temporary list, so string input goes through Add(String) and
        /// unparsable strings take no part in the match.
        /// </summary>
        public Boolean IsAnyExists(DescriptorPath[] aDescritorPaths) {
            return this.IsAnyExists(new DescriptorPathList(aDescritorPaths));
        }

        public Boolean IsAnyExists(String[] asDescritorPaths) {
            return this.IsAnyExists(new DescriptorPathList(asDescritorPaths));
        }

        public Int32 IndexOf(String[] asParts) {
            return this.IndexOf(new DescriptorPath(asParts));
        }

        public Int32 IndexOf(String sDescriptorPath) {
            return this.IndexOf(new DescriptorPath(sDescriptorPath));
        }

        /// <summary>
        /// Unlike IsExists, this skips any stored entry whose group, namespace or term is "*", so a
        /// path that IsExists finds can still give -1 here if it only matches a wildcard entry.
        /// </summary>
        public Int32 IndexOf(DescriptorPath descriptorPath) {
            for(int i = 0; i<this.Count; i++) {
                if(this[i].IsValid(descriptorPath) &&
                     (String)this[i].MetadataGroup!="*" &&
                     (String)this[i].MetadataNamespace!="*" &&
                     (String)this[i].Term!="*") {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns null rather than an empty array when the list is empty, so callers must check
        /// for null before reading Length.
        /// </summary>
        public String[] ToArray() {
            if(m_alObjects.Count==0)
                return null;
            else {
                String[] asArray = new String[m_alObjects.Count];
                for(int i = 0; i<m_alObjects.Count; i++) {
                    asArray[i]=m_alObjects[i].ToString();
                }
                return asArray;
            }
        }

        /// <summary>
        /// Collects each distinct CategoryPath as a new DescriptorPath, using IsExists on the
        /// result to skip duplicates; if any step throws, the exception is logged and the
        /// categories gathered so far are returned.
        /// </summary>
        public DescriptorPathList GetCategoriesList() {
            DescriptorPathList descriptorPathList = new DescriptorPathList();

            try {
                for(int i = 0; i<this.Count; i++) {
                    DescriptorPath dp = new DescriptorPath(this[i].CategoryPath);
                    if(!descriptorPathList.IsExists(dp)) {
                        descriptorPathList.Add(dp);
                    }
                }
            }

            catch(Exception e) {
                FMLog.WriteLogException(e);
            }

            return descriptorPathList;
        }

        public DescriptorPathList GetItemsByMetadataGroup(String sMetadataGroup) {
            return this.GetItemsByMetadataGroup(sMetadataGroup, "*");
        }

        /// <summary>
        /// The query path uses "*" for the term, and the group and namespace come from the caller,
        /// so GetItemsByMetadataNamespace gets a namespace-only filter by passing "*" as the group.
        /// </summary>
        public DescriptorPathList GetItemsByMetadataGroup(String sMetadataGroup, String sMetadataNamespace) {
            DescriptorPathList descriptorPathList = new DescriptorPathList();

            DescriptorPath dp = DescriptorPath.Create(sMetadataGroup, sMetadataNamespace, "*");

            for(int i = 0; i<this.Count; i++) {
                if(this[i].IsValid(dp)) {
                    descriptorPathList.Add(this[i]);
                }
            }

            return descriptorPathList;
        }

        public DescriptorPathList GetItemsByMetadataNamespace(String sMetadataNamespace) {
            return this.GetItemsByMetadataGroup("*", sMetadataNamespace);
        }

        /// <summary>
        /// Возвращает список групп
        /// </summary>
        /// <returns></returns>
        public String[] MetadataGroups() {
            // ArrayList.IndexOf compares strings by value, so each group name appears once, in the
            // order of its first occurrence; "*" entries are left out.
            ArrayList al = new ArrayList();
            for(int i = 0; i<this.Count; i++) {
                if((String)this[i].MetadataGroup!="*" && al.IndexOf((String)this[i].MetadataGroup)==-1) {
                    al.Add((String)this[i].MetadataGroup);
                }
            }
            return (String[])al.ToArray(typeof(String));
        }

        /// <summary>
        /// Возвращает список пространств имен для заданной группы.
        /// </summary>
        /// <param name="sMetadataGroup"></param>
        /// <returns></returns>
        public String[] MetadataNamespaces(String sMetadataGroup) {
            ArrayList al = new ArrayList();
            // Namespaces are collected only from entries that IsValid says match the given group;
            // "*" namespaces and repeats are left out.
            DescriptorPath dp = DescriptorPath.Create(sMetadataGroup, "*", "*");
            for(int i = 0; i<this.Count; i++) {
                if(this[i].IsValid(dp)) {
                    if(this[i].MetadataNamespace.ToString()!="*" && al.IndexOf(this[i].MetadataNamespace.ToString())==-1) {
                        al.Add(this[i].MetadataNamespace.ToString());
                    }
                }
            }
            return (String[])al.ToArray(typeof(String));
        }

        /// <summary>
        /// возвращает список терминов для заданной группы и пространства имен.
        /// </summary>
        /// <param name="sMetadataGroup"></param>
        /// <param name="sMetadataNamespace"></param>
        /// <returns></returns>
        public String[] MetadataTerms(String sMetadataGroup, String sMetadataNamespace) {
            ArrayList al = new ArrayList();
            // Same pattern as MetadataNamespaces, one level deeper: a match is tested on group and
            // namespace, and the distinct non-"*" terms are collected.
            DescriptorPath dp = DescriptorPath.Create(sMetadataGroup, sMetadataNamespace, "*");
            for(int i = 0; i<this.Count; i++) {
                if(this[i].IsValid(dp)) {
                    if(this[i].Term.ToString()!="*" && al.IndexOf(this[i].Term.ToString())==-1) {
                        al.Add(this[i].Term.ToString());
                    }
                }
            }
            return (String[])al.ToArray(typeof(String));
        }

        /// <summary>
        /// Gives a list holding exactly one path, the one DescriptorPath.Create() makes with no
        /// arguments.
        /// </summary>
        public static DescriptorPathList CreateList() {
            DescriptorPathList dpl = new DescriptorPathList();
            dpl.Add(DescriptorPath.Create());
            return dpl;
        }
    }
}
