using System;
using System.Collections.Generic;
using System.Data;

namespace SystemClass
{
    /// <summary>
    /// The settings and tables that the host program loads and the controls read: the caption
    /// table of the current language, the system settings, the user's rights and the product.
    /// </summary>
    public static class General
    {
        #region Settings the host program sets

        /// <summary>Captions in the current language, keyed by the caption as written in the code.</summary>
        public static Dictionary<string, string> gblLangCaptions = new Dictionary<string, string>();

        public static SystemDef objSystemDef = new SystemDef();

        public static string gblstrRGProd = "";
        public static string gblstrRGProductName = "";

        /// <summary>The user's rights, one row a right, keyed by RightID.</summary>
        public static DataSet gbldsRights = CreateRights();

        #endregion

        /// <summary>
        /// Gives the caption in the current language. Text with no entry, empty text and null come
        /// back unchanged.
        /// </summary>
        public static string GetLangCaptions(string strCaption)
        {
            string strLangCaption;
            if (!string.IsNullOrEmpty(strCaption) && gblLangCaptions.TryGetValue(strCaption, out strLangCaption)) { return strLangCaption; }
            return strCaption;
        }

        private static DataSet CreateRights()
        {
            DataSet dsRights = new DataSet();
            DataTable dtRights = dsRights.Tables.Add("Rights");
            dtRights.PrimaryKey = new DataColumn[] { dtRights.Columns.Add("RightID", typeof(int)) };
            dtRights.Columns.Add("RightNoAccess", typeof(bool));
            return dsRights;
        }

        /// <summary>
        /// The system settings. The defaults work before the host program sets them.
        /// </summary>
        public class SystemDef
        {
            public string DateFormat = "dd/MM/yyyy";
            public string DateFormatMfgExp = "MM/yyyy";
            public string NumberFormat = "0.00";
            public int AmountRoundOfFactor = 2;
            public int AmtRoundOfFactorRpt = 2;
            public bool ThousandSepInAmt = true;
            public bool EditRate = false;
            public bool EditPurRateForPur = false;
        }

        /// <summary>
        /// One column of a report as BrironexFlexGrid.BindData reads it. DataType is a type name
        /// such as "System.Decimal"; ColumnType 'Q' quantity, 'A' amount, 'I' hidden, 'M' left out.
        /// </summary>
        public struct ColumnStr
        {
            public string FieldName;
            public string Caption;
            public string DataType;
            public int ColumnWidth;
            public int ColumnSeq;
            public bool Visible;
            public bool IsMandatory;
            public string ColumnType;
        }
    }
}
