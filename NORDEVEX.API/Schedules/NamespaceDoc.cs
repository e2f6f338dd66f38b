namespace NORDEVEX.API.Schedules
{
    /// <summary>
    /// This is a namespace containing classes and methods that retrieve schedule related information
    /// from the system
    /// </summary>
    public class NamespaceDoc
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NamespaceDoc() { }
    }
}
