/*
 * Holds the settings of a category record sent and received through XML-RPC calls. It derives from
 * BaseDefinition and adds only plain get/set properties with no logic or validation, so each value
 * is passed along exactly as the caller or server sets it. Most members are booleans and strings
 * that start at their type defaults. CanDelete is the exception, starting as true, and
 * StickyCategoryId is the only member marked to be skipped when missing.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions
{
    public class Category : BaseDefinition
    {
        private bool addToBenefit;
        public bool AddToBenefit
        {
            get { return addToBenefit; }
            set { addToBenefit = value; }
        }
        /// <summary>
        /// Starts as true, so a newly built Category counts as deletable unless the caller clears
        /// it or the server sends false.
        /// </summary>
        private bool canDelete = true;
        public bool CanDelete
        {
            get { return canDelete; }
            set { canDelete = value; }
        }
        private bool canExport;
        public bool CanExport
        {
            get { return canExport; }
            set { canExport = value; }
        }
        private string fieldCode;

        public string FieldCode
        {
            get { return fieldCode; }
            set { fieldCode = value; }
        }
        private bool isOvertime;
        public bool IsOvertime
        {
            get { return isOvertime; }
            set { isOvertime = value; }
        }
        private bool isPaid;

        public bool IsPaid
        {
            get { return isPaid; }
            set { isPaid = value; }
        }
        private bool isSticky;

        public bool IsSticky
        {
            get { return isSticky; }
            set { isSticky = value; }
        }
        private bool isSystem;

        public bool IsSystem
        {
            get { return isSystem; }
            set { isSystem = value; }
        }
        private string ot1None;
        public string OT1None
        {
            get { return ot1None; }
            set { ot1None = value; }
        }
        private string ot2None;
        public string OT2None
        {
            get { return ot2None; }
            set { ot2None = value; }
        }
        private string ot3None;
        public string OT3None
        {
            get { return ot3None; }
            set { ot3None = value; }
        }
        private bool overridesAbsence;
        public bool OverridesAbsence
        {
            get { return overridesAbsence; }
            set { overridesAbsence = value; }
        }
        private bool payInside;
        public bool PayInside
        {
            get { return payInside; }
            set { payInside = value; }
        }
        private string regNone;
        public string RegNone
        {
            get { return regNone; }
            set { regNone = value; }
        }
        /// <summary>
        /// Nullable and marked with MappingAction.Ignore, so a struct without this member still
        /// deserializes and the value stays null; no other member of this class carries that mark.
        /// IsSticky is a separate bool, and nothing here ties the two together.
        /// </summary>
        private int? stickyCategoryId;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public int? StickyCategoryId
        {
            get { return stickyCategoryId; }
            set { stickyCategoryId = value; }
        }
        private int type;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
