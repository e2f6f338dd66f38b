namespace NORDEVEX.API.Transactions
{
    /// <summary>
    /// This is a namespace containing classes for managing transactions.
    /// </summary>
    public class NamespaceDoc
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NamespaceDoc() { }
    }
}
