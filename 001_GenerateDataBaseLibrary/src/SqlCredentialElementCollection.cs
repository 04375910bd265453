namespace GenerateDataBaseLibrary
{
    using System.Configuration;

    /// <summary>
    /// Elements are keyed by GetHashCode, which is made from their values, so the collection treats
    /// two elements of the same credentials as having the same key.
    /// </summary>
    [ConfigurationCollection(typeof(SqlCredentialElement))]
    public class SqlCredentialElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Element indexer
        /// </summary>
        /// <param name="index">the position of the element</param>
        /// <returns>the element at the given position</returns>
        public SqlCredentialElement this[int index]
        {
            get { return (SqlCredentialElement)BaseGet(index); }
            set
            {
                // Replaces the element at the index when one is there; otherwise the new one is
                // added at that position.
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return element.GetHashCode();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new SqlCredentialElement();
        }
    }
}
