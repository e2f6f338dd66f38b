/*
 * MiscEntry is a timecard entry keyed by category and date that carries hours and an optional
 * amount. It also holds audit data such as the inserting user and insert date, overtime details,
 * and an optional department and job. Members that may be absent are nullable or strings and carry
 * the XML-RPC.NET Ignore mapping. CategoryId, Date, Hours, Id, InsertDate, IsSystemGenerated,
 * Status and UserId do not, so an incoming struct must contain them.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Timecard
{
    public class MiscEntry
    {
        /// <summary>
        /// Nullable flag: null means the entry does not state whether it counts toward overtime,
        /// which is distinct from an explicit false.
        /// </summary>
        private Nullable<bool> accrueTowardsOT;
        private Nullable<double> amount;
        private int categoryId;
        /// <summary>
        /// Status starts at 1, not 0, so a new entry sends 1 if the caller never sets it.
        /// </summary>
        private int status = 1;
        private string comment;
        private int id;
        /// <summary>
        /// insertDate and date are non-nullable and read DateTime.MinValue until set, whereas
        /// roundDate is nullable.
        /// </summary>
        private DateTime insertDate;
        private Nullable<int> insertEmployeeId;
        private bool isSystemGenerated;
        /// <summary>
        /// Stored in overtimeLevel but exposed as OTLevel. XML-RPC.NET takes the member name from
        /// the property, so OTLevel is the name on the wire.
        /// </summary>
        private Nullable<int> overtimeLevel;
        private Nullable<DateTime> roundDate;
        private int userId;
        private Nullable<int> departmentId;
        private Nullable<int> jobId;
        private DateTime date;
        private double hours;

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<bool> AccrueTowardsOT
        {
            get
            {
                return this.accrueTowardsOT;
            }
            set
            {
                this.accrueTowardsOT = value;
            }
        }

        /// <summary>
        /// Amount is nullable so an entry can leave it out; Hours, by contrast, is a plain double
        /// that is always sent.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<double> Amount
        {
            get
            {
                return this.amount;
            }
            set
            {
                this.amount = value;
            }
        }

        public int CategoryId
        {
            get
            {
                return this.categoryId;
            }
            set
            {
                this.categoryId = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public double Hours
        {
            get
            {
                return this.hours;
            }
            set
            {
                this.hours = value;
            }
        }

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

        /// <summary>
        /// InsertDate has no Ignore mapping, so an incoming struct must include it; the class gives
        /// it no default beyond DateTime.MinValue.
        /// </summary>
        public DateTime InsertDate
        {
            get
            {
                return this.insertDate;
            }
            set
            {
                this.insertDate = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> InsertEmployeeId
        {
            get
            {
                return this.insertEmployeeId;
            }
            set
            {
                this.insertEmployeeId = value;
            }
        }

        /// <summary>
        /// IsSystemGenerated is a plain flag set by whoever builds the entry; nothing here sets it
        /// automatically.
        /// </summary>
        public bool IsSystemGenerated
        {
            get
            {
                return this.isSystemGenerated;
            }
            set
            {
                this.isSystemGenerated = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> OTLevel
        {
            get
            {
                return this.overtimeLevel;
            }
            set
            {
                this.overtimeLevel = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<DateTime> RoundDate
        {
            get
            {
                return this.roundDate;
            }
            set
            {
                this.roundDate = value;
            }
        }

        public int Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        /// <summary>
        /// UserId is a plain int here, whereas Punch keeps its user id nullable.
        /// </summary>
        public int UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }

        /// <summary>
        /// DepartmentId and JobId are nullable, so an entry tied to neither can omit both.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> DepartmentId
        {
            get
            {
                return this.departmentId;
            }
            set
            {
                this.departmentId = value;
            }
        }

        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Nullable<int> JobId
        {
            get
            {
                return this.jobId;
            }
            set
            {
                this.jobId = value;
            }
        }
    }
}
