namespace NORDEVEX.API.Definitions.Shifts
{
    /// <summary>
    /// This is a namespace containing classes for retrieve shift information
    /// </summary>
    public class NamespaceDoc
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NamespaceDoc() { }
    }
}
