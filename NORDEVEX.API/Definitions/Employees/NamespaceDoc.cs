using System.Linq;

namespace NORDEVEX.API.Definitions.Employees
{
    ///<summary>
    ///Classes that are related to Employees in the API reside in this namespace.
    ///Entities that can be saved or loaded are represented by objects that inherit from BaseDefinition.
    ///As these entities are often related to each other through references, 
    ///there are also other classes that contain collections of references of these entities.
    ///For instance, the definition of an Employee contains a reference to the Division that the Employee belongs to. 
    ///The collection of well defined references is called "References" and is also a part of the Employee class.
    ///</summary>
    [System.Runtime.CompilerServices.CompilerGenerated]
    public class NamespaceDoc
    {
    }
}
