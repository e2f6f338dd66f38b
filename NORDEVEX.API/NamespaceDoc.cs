namespace NORDEVEX.API
{
    ///<summary>
    ///Classes that are related to PayAsUsual and other API calls that deal with time punches.
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    public class NamespaceDoc
    {
    }
}
