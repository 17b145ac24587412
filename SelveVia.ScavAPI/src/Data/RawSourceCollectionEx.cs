namespace SelveVia.ScavAPI.Data
{
    /// <summary>
    /// Store metadata collection. In addition to RawSourceCollectionBase class, has 
    /// MetadataGroup and MetadataNamespace collection properties. Uses for storing and transportation
    /// of collection across concrete namespace or concrete group.
    /// </summary>
    public class RawSourceCollectionEx : RawSourceCollectionBase
    { 
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelveVia.ScavAPI.Data.RawSourceCollectionEx"/> with group
        /// </summary>
        /// <param name="sMetadataGroup">Metadata group for initialization.</param>
        public RawSourceCollectionEx(string sMetadataGroup)
            : this()
        {
            this.MetadataGroup = sMetadataGroup;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelveVia.ScavAPI.Data.RawSourceCollectionEx"/> with namespace
        /// </summary>
        /// <param name="sMetadataGroup">Metadata group for initialization.</param>
        /// <param name="sMetadataNamespace">Metadata namespace for initialization</param>
        public RawSourceCollectionEx(string sMetadataGroup, string sMetadataNamespace)
            : this(sMetadataGroup)
        {
            this.MetadataNamespace = sMetadataNamespace ;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelveVia.ScavAPI.Data.RawSourceCollectionEx"/> simple class.
        /// </summary>
        public RawSourceCollectionEx()
            :base()
        {
        }

        #endregion

    }
}
