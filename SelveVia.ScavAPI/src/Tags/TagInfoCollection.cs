/*
 * Holds TagInfoBase items and keeps at most one item per descriptor path, using
 * DescriptorPath.IsValid both for lookup and for the duplicate check in Add. Items can also be
 * found by term, using exact string comparison. Descriptors gathers the paths of all items into a
 * new DescriptorPathList each time it is read.
 */
using System;
using System.Collections.Generic;
using SelveVia.ScavAPI.Collections;
using SelveVia.ScavAPI.Common;

namespace SelveVia.ScavAPI.Tags {
    /// <summary>
    /// Коллекция, предназначеная для хранения информации о тэгах.<br/>
    /// </summary>
    public class TagInfoCollection : SonicCollectionBase {

        #region Public Constructors

        public TagInfoCollection() {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the first item whose path accepts the query through IsValid, or null when none
        /// does.
        /// </summary>
        public TagInfoBase this[DescriptorPath descriptorPath] {
            get {
                for(Int32 i = 0; i<this.Count; i++) {
                    if(this[i].DescriptorPath.IsValid(descriptorPath)) {
                        return this[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike the path indexer, an invalid index throws from the underlying list instead of
        /// returning null.
        /// </summary>
        public TagInfoBase this[int iIndex] {
            get {
                return (TagInfoBase)m_alObjects[iIndex];
            }
        }

        /// <summary>
        /// Builds a new list on every read, so changes to that list do not affect this collection;
        /// the DescriptorPath objects inside it are shared with the items.
        /// </summary>
        public DescriptorPathList Descriptors {
            get {
                DescriptorPathList aDescriptorPaths = new DescriptorPathList();

                for(int i = 0; i<this.Count; i++) {
                    aDescriptorPaths.Add(this[i].DescriptorPath);
                }

                return aDescriptorPaths;
            }
        }
        #endregion


        #region Public Methods

        public new Int32 Remove(Int32 iIndex) {
            return base.Remove(iIndex);
        }

        /// <summary>
        /// An item whose path already matches a stored one is silently skipped, and the current
        /// Count is returned instead of the result of base.Add.
        /// </summary>
        public Int32 Add(TagInfoBase tagInfo) {
            if(!this.IsExists(tagInfo.DescriptorPath)) {
                return base.Add(tagInfo);
            }
            return this.Count;
        }

        /// <summary>
        /// Each item passes through the duplicate check above, so only items with paths not yet
        /// matched are added.
        /// </summary>
        public Int32 Add(TagInfoCollection tagInfoCollection) {
            for(Int32 i = 0; i<tagInfoCollection.Count; i++)
                this.Add(tagInfoCollection[i]);

            return this.Count;
        }

        /// <summary>
        /// Проверяем на существующие тэгов с заданным путем описателя в коллекции.
        /// </summary>
        /// <param name="descriptorPath"></param>
        /// <returns></returns>
        public Boolean IsExists(DescriptorPath descriptorPath) {
            return this.IndexOf(descriptorPath)!=-1;
        }

        /// <summary>
        /// Looks up by the item's Term string and not by descriptor path, so it can give a
        /// different answer from the DescriptorPath overload.
        /// </summary>
        public Boolean IsExists(String sTerm) {
            return this.IndexOf(sTerm)!=-1;
        }

        /// <summary>
        /// Возвращает индекс тэга с заданным путем описателя в коллекции.
        /// </summary>
        /// <param name="descriptorPath"></param>
        /// <returns></returns>
        public int IndexOf(DescriptorPath descriptorPath) {
            for(int i = 0; i<Count; i++) {
                if(this[i].DescriptorPath.IsValid(descriptorPath)) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The comparison is an exact, case-sensitive string equality on Term; the first matching
        /// item's index is returned.
        /// </summary>
        public Int32 IndexOf(String sTerm) {
            for(int i = 0; i<this.Count; i++) {
                if(this[i].Term==sTerm) {
                    return i;
                }
            }
            return -1;
        }
        #endregion
    }
}
