/*
 * Abstract base for the definition records in this API: an integer Id, a Code, a Name and an
 * Active flag. Each is a field-backed property that stores and returns exactly what it is given,
 * with no validation. Division, JobDepartmentBase and EmployeeShort derive from it, so these four
 * values travel with each of them.
 */
namespace NORDEVEX.API.Definitions
{
    public abstract class BaseDefinition
    {
        private bool active;
        private string code;
        private int id;
        private string name;

        public bool Active
        {
            get
            {
                return this.active;
            }
            set
            {
                this.active = value;
            }
        }

        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        /// <summary>
        /// Id reads 0 until assigned, while Code and Name read null; nothing here checks an Id for
        /// uniqueness or range.
        /// </summary>
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
    }
}
