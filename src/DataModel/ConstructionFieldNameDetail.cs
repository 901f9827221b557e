/*
 * Holds one numbered row that carries a construction code, a field name, a bill price and three
 * flags. Every property reads or writes its backing field with no checks. Four constructors fill
 * the same seven fields, and each shorter form sets the flags it does not take to false. So only
 * the seven-argument form can make AddNew true, and only the six- and seven-argument forms can
 * make ReadOnly true.
 */
namespace ProcessManagement.DataModel
{
	public class ConstructionFieldNameDetail
	{
		private int m_LineCount;
		private int m_ConstructionCode;
		private string m_FieldName;
		private int m_BillPrice;
		private bool m_DeleteFlag;
		private bool m_ReadOnly;
		private bool m_AddNew;

		/// <summary>
		/// Defaults are LineCount and BillPrice 0, FieldName empty and all flags false, but
		/// ConstructionCode is -1 rather than 0.
		/// </summary>
		public ConstructionFieldNameDetail()
		{
			m_LineCount = 0;
			m_ConstructionCode = -1;
			m_FieldName = "";
			m_BillPrice = 0;
			m_DeleteFlag = false;
			m_ReadOnly = false;
			m_AddNew =false;
		}

		/// <summary>
		/// Sets all seven fields exactly as passed; fieldName is stored as given, so a null
		/// argument leaves FieldName null.
		/// </summary>
		public ConstructionFieldNameDetail(int lineCount, int construnctionCode, string fieldName, int billPrice
			, bool deleteFlag,bool readOnly,bool addNew)
		{
			m_LineCount = lineCount;
			m_ConstructionCode = construnctionCode;
			m_FieldName = fieldName;
			m_BillPrice = billPrice;
			m_DeleteFlag = deleteFlag;
			m_ReadOnly = readOnly;
			m_AddNew = addNew;
			}

		/// <summary>
		/// Same as the full form, with AddNew fixed to false.
		/// </summary>
		public ConstructionFieldNameDetail(int lineCount, int construnctionCode, string fieldName, int billPrice, bool deleteFlag,bool readOnly)
		{
			m_LineCount = lineCount;
			m_ConstructionCode = construnctionCode;
			m_FieldName = fieldName;
			m_BillPrice = billPrice;
			m_DeleteFlag = deleteFlag;
			m_ReadOnly = readOnly;
			m_AddNew = false;
		}

		/// <summary>
		/// Takes deleteFlag but fixes ReadOnly and AddNew to false.
		/// </summary>
		public ConstructionFieldNameDetail(int lineCount, int construnctionCode, string fieldName, int billPrice, bool deleteFlag)
		{
			m_LineCount = lineCount;
			m_ConstructionCode = construnctionCode;
			m_FieldName = fieldName;
			m_BillPrice = billPrice;
			m_DeleteFlag = deleteFlag;
			m_ReadOnly = false;
			m_AddNew = false;
		}

		/// <summary>
		/// All three flags end up false; for example, (1, 5, "x", 100) gives LineCount 1,
		/// ConstructionCode 5 and BillPrice 100, with DeleteFlag, ReadOnly and AddNew all false.
		/// </summary>
		public ConstructionFieldNameDetail(int lineCount, int construnctionCode, string fieldName, int billPrice)
		{
			m_LineCount = lineCount;
			m_ConstructionCode = construnctionCode;
			m_FieldName = fieldName;
			m_BillPrice = billPrice;
			m_DeleteFlag = false;
			m_ReadOnly = false;
			m_AddNew = false;
		}


		/// <summary>
		/// Stored as given; nothing here renumbers rows or rejects a LineCount already used by
		/// another row.
		/// </summary>
		public int LineCount
		{
			get
			{
				return m_LineCount;
			}
			set
			{
				m_LineCount = value;
			}
		}

		public int ConstructionCode
		{
			get
			{
				return m_ConstructionCode;
			}
			set
			{
				m_ConstructionCode = value;
			}
		}

		public string FieldName
		{
			get
			{
				return m_FieldName;
			}
			set
			{
				m_FieldName = value;
			}
		}

		public int BillPrice
		{
			get
			{
				return m_BillPrice;
			}
			set
			{
				m_BillPrice = value;
			}
		}

		public bool DeleteFlag
		{
			get
			{
				return m_DeleteFlag;
			}
			set
			{
				m_DeleteFlag = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return m_ReadOnly;
			}
			set
			{
				m_ReadOnly = value;
			}
		}

		/// <summary>
		/// No setter ties AddNew to the other flags, so AddNew and DeleteFlag can both be true on
		/// one instance.
		/// </summary>
		public bool AddNew
		{
			get
			{
				return m_AddNew;
			}
			set
			{
				m_AddNew = value;
			}
		}
	}
}
