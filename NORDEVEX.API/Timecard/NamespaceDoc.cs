using System.Linq;

namespace NORDEVEX.API.Timecard
{
    ///<summary>
    ///Classes that are related to Timecard and ClockIn/Out pages in the API reside in this namespace.
    ///Entities that can be saved or loaded are represented by objects that inherit from BaseDefinition.
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    public class NamespaceDoc
    {
    }
}
