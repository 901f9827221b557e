/*
 * Holds one department master row: code, display order, name text, two display flags, a delete
 * flag, a start and completion date and timestamps. The two flag properties store ints whose
 * meanings are given by the nested ActionScheduleFlgDef and StaffAssignFlgDef enums.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// DepartmentMasterのphisialクラス
    /// </summary>
    public class DepartmentMaster
    {
        private int m_DepartmentCode;
        private int m_DisplayOrder;
        private string m_DepartmentString = string.Empty;
        private int m_ActionScheduleFlg;
        private int m_StaffAssignFlg;
        private int m_DeleteFlg;
        /// <summary>
        /// StartDate defaults to the construction time, while CompDate defaults to
        /// DateTime.MinValue. A new department therefore has a start of now and a CompDate that
        /// reads as MinValue until set.
        /// </summary>
        private DateTime m_StartDate = System.DateTime.Now;
        private DateTime m_CompDate = DateTime.MinValue;
        private DateTime m_EntryDate = System.DateTime.Now;
        private DateTime m_UpdateDate = System.DateTime.Now;

        /// <summary>
        /// Because OnDisplay is 0, the default int 0 in both flag fields already means OnDisplay;
        /// only an explicit 1 gives NotDisplay. Casting an int outside 0 and 1 to either enum does
        /// not fail.
        /// </summary>
        public enum ActionScheduleFlgDef
        {
            OnDisplay = 0,
            NotDisplay = 1
        }
        public enum StaffAssignFlgDef
        {
            OnDisplay = 0,
            NotDisplay = 1
        }
        public int DepartmentCode
        {
            get { return m_DepartmentCode; }
            set { m_DepartmentCode = value; }
        }

        public int DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        public string DepartmentString
        {
            get { return m_DepartmentString; }
            set { m_DepartmentString = value; }
        }

        public int ActionScheduleFlg
        {
            get { return m_ActionScheduleFlg; }
            set { m_ActionScheduleFlg = value; }
        }
        public int StaffAssignFlg
        {
            get { return m_StaffAssignFlg; }
            set { m_StaffAssignFlg = value; }
        }

        public int DeleteFlg
        {
            get { return m_DeleteFlg; }
            set { m_DeleteFlg = value; }
        }

        public DateTime StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        public DateTime CompDate
        {
            get { return m_CompDate; }
            set { m_CompDate = value; }
        }

        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }
    }
}
