namespace NORDEVEX.API.Definitions
{
    /// <summary>
    /// This is a namespace containing classes for retrieving definition-related information.
    /// </summary>
    public class NamespaceDoc
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NamespaceDoc() { }
    }
}
