/*
 * Adds no members; everything a group carries comes from BaseDefinition.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions
{
    public class Group : BaseDefinition
    {
    }
}
