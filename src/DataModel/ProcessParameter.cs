/*
 * Carries typed parameter lists for a process numbered by ProcNo. An exec group holds int, string,
 * bool, DateTime and ArrayList lists, and a save group holds int, string and bool lists. Each list
 * starts empty, and each getter returns the stored list itself, so adding to a returned list
 * changes this object for every holder of it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace ProcessManagement.DataModel
{
    public class ProcessParameter
    {
        private int m_ProcNo;
        /// <summary>
        /// The setters replace the list reference rather than copying items and accept null, after
        /// which the matching getter returns null.
        /// </summary>
        private List<int> m_IntParameter = new List<int>();
        private List<string> m_StringParameter = new List<string>();
        private List<bool> m_BoolParameter = new List<bool>();
        private List<DateTime> m_DateParameter = new List<DateTime>();
        private List<ArrayList> m_ArrayParameter = new List<ArrayList>();

        /// <summary>
        /// The save group has no DateTime or ArrayList list, so those values have no save
        /// counterpart here.
        /// </summary>
        private List<int> m_IntSaveParameter = new List<int>();
        private List<string> m_StringSaveParameter = new List<string>();
        private List<bool> m_BoolSaveParameter = new List<bool>();

        public int ProcNo
        {
            get { return m_ProcNo; }
            set { m_ProcNo = value; }
        }

        public List<int> IntExecParameter
        {
            get { return m_IntParameter; }
            set { m_IntParameter = value; }
        }
        public List<string> StringExecParameter
        {
            get { return m_StringParameter; }
            set { m_StringParameter = value; }
        }
        public List<bool> BoolExecParameter
        {
            get { return m_BoolParameter; }
            set { m_BoolParameter = value; }
        }
        public List<DateTime> DateExecParameter
        {
            get { return m_DateParameter; }
            set { m_DateParameter = value; }
        }
        public List<ArrayList> ArrayParameter
        {
            get { return m_ArrayParameter; }
            set { m_ArrayParameter = value; }
        }

        public List<int> IntSaveParameter
        {
            get { return m_IntSaveParameter; }
            set { m_IntSaveParameter = value; }
        }
        public List<string> StringSaveParameter
        {
            get { return m_StringSaveParameter; }
            set { m_StringSaveParameter = value; }
        }
        public List<bool> BoolSaveParameter
        {
            get { return m_BoolSaveParameter; }
            set { m_BoolSaveParameter = value; }
        }
    }
}
