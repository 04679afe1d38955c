/*
 * Static helpers for the WinForms client: key-press filters, grid export to CSV, the XML settings
 * file with an encrypted password, tag list conversion, a category picker fed by the document
 * service, label placement and checked-row queries. The methods share no state and work only on
 * the controls, tables or paths passed in. GetSettings and SaveSettings must be given the same
 * key, because one decrypts what the other encrypts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using Util.Encryption;
using System.Drawing;

namespace Doc.Client
{
    public class Function
    {
        /// <summary>
        /// Keeps only the date part of the picker value, so a value of 14:30 on some day becomes
        /// 00:00 on that day; returns null when the picker's check box is cleared.
        /// </summary>
        public static DateTime? GetDate(DateTimePicker picker) {
            DateTime? d = null;
            if (picker.Checked) {
                d = new DateTime(picker.Value.Year, picker.Value.Month, picker.Value.Day);
            }
            return d;
        }
        public static char UpperCase(char chr) {
            return Char.ToUpper(chr);
        }
        /// <summary>
        /// Returns true for keys the caller should reject, that is anything other than a digit,
        /// backspace or enter; e.Handled is not set here.
        /// </summary>
        public static bool OnlyNumber(KeyPressEventArgs e)
        {
            bool result = false;
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != (char)13)//8 is backspace && 13 is enter
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Same rule as OnlyNumber with the dot also allowed; it filters single characters only, so
        /// text such as 1..2 still passes.
        /// </summary>
        public static bool OnlyIp(KeyPressEventArgs e)
        {
            bool result = false;
            char dot = char.Parse(".");
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)8 && e.KeyChar != (char)13) && e.KeyChar != dot)//8 is backspace && 13 is enter && 46 is .
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Sets ReadOnly on each TextBox that is a direct child of the form, so true locks them and
        /// false unlocks them; text boxes nested in panels or group boxes are not reached.
        /// </summary>
        public static void SetEnableField(FrmBase frm, bool val)
        {
            foreach (Control item in frm.Controls)
            {
                if (item.GetType() == typeof(TextBox))
                {
                    (item as TextBox).ReadOnly = val;
                }
     
            }
        }
        /// <summary>
        /// Fetches the ToolTip that ToolTipHelper holds under the control's Name and shows msg as a
        /// balloon with no initial delay, even while the form is inactive.
        /// </summary>
        public static void AddToolTip(Control ctrl,string msg)
        {
            ToolTip toolTip = ToolTipHelper.GetControlToolTip(ctrl.Name);
            toolTip.InitialDelay = 0;
            toolTip.IsBalloon = true;
            toolTip.UseFading = true;
            toolTip.UseAnimation = true;
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(ctrl, msg);
        }
        /// <summary>
        /// Writes the visible, non-image grid columns to a semicolon-separated file the user picks,
        /// headers first and then one line per row; columns whose Name appears in ignoreColumns are
        /// left out, and a null list excludes nothing. An unbound grid or an empty table only shows
        /// a warning.
        /// </summary>
        public static void ExportGridToCsv(System.Windows.Forms.DataGridView grid, string[] ignoreColumns)
        {
            if (grid.DataSource == null)
            {
                MessageBox.Show(rs.itemNotFound, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The grid must be bound directly to a DataTable for this cast to succeed.
            DataTable dt = (DataTable)grid.DataSource;

            if (dt.Rows.Count == 0)
            {
                MessageBox.Show(rs.itemNotFound, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string excelPath = null;
            using (var saveFile = new SaveFileDialog())
            {
                saveFile.FileName = rs.report + ".csv";
                saveFile.DefaultExt = "csv";
                var result = saveFile.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (string.IsNullOrEmpty(saveFile.FileName) == false)
                    {
                        excelPath = saveFile.FileName;
                        try
                        {
                            // Overwrites any existing file and encodes the text with the
                            // windows-1254 code page.
                            var file = new System.IO.StreamWriter(excelPath, false, System.Text.Encoding.GetEncoding("windows-1254"));
                            string tmpText = null;
                            foreach (DataGridViewColumn col in grid.Columns)
                            {
                                // The type-name test drops image columns, whose cells hold
                                // pictures rather than text.
                                if (col.Visible == true && col.GetType().Name.Contains("DataGridViewImageColumn") == false)
                                {
                                    if (ignoreColumns == null)
                                    {
                                        tmpText = tmpText + col.HeaderText + ";";
                                    }
                                    else
                                    {
                                        if (ignoreColumns.Contains(col.Name) == false)
                                        {
                                            tmpText = tmpText + col.HeaderText + ";";
                                        }
                                    }
                                }
                            }

                            // Every header, the last one included, is followed by a semicolon, so
                            // columns Name and Size give Name;Size; as the first line.
                            file.WriteLine(tmpText);

                            foreach (DataGridViewRow item in grid.Rows)
                            {
                                if (item.IsNewRow == false)
                                {
                                    string satir = "";
                                    for (int i = 0; i <= grid.Columns.Count - 1; i++)
                                    {
                                        // The same three filters as for the header apply here, so
                                        // each cell lines up under its heading.
                                        if (grid.Columns[i].Visible == true && grid.Columns[i].GetType().Name.Contains("DataGridViewImageColumn") == false)
                                        {
                                            if (ignoreColumns == null)
                                            {
                                                // Each double dash in the cell text is replaced by
                                                // two asterisks, so a--b is written as a**b;.
                                                satir = satir + item.Cells[i].Value.ToString().Replace("--", "**") + ";";
                                            }
                                            else
                                            {
                                                if (ignoreColumns.Contains(grid.Columns[i].Name) == false)
                                                {
                                                    satir = satir + item.Cells[i].Value.ToString().Replace("--", "**") + ";";
                                                }
                                            }
                                        }
                                    }
                                    file.WriteLine(satir);
                                }
                            }
                            file.Flush();
                            file.Close();                           
                        }
                        catch (Exception ex)
                        {
                            // Any failure while writing shows the full exception text.
                            MessageBox.Show(ex.ToString());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads settings from filePath and decrypts the stored password with md5Key; a missing
        /// file gives a new DocSettings with defaults, and any error shows a message and returns
        /// whatever object is held at that point.
        /// </summary>
        public static DocSettings GetSettings(string filePath,string md5Key)
        {
            DocSettings vSettings = new DocSettings();

            try
            {
                if (File.Exists(filePath) == true)
                {
                    Stream ReadFileStream = File.Open(filePath, FileMode.Open);
                    XmlSerializer ReadSerializer = new XmlSerializer(typeof(DocSettings));
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTD processing is refused and no resolver is set, so the reader does not
                    // fetch external entities or documents.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    readerSettings.CloseInput = true;
                    using (XmlReader reader = XmlReader.Create(ReadFileStream, readerSettings))
                    {
                        vSettings = (DocSettings)ReadSerializer.Deserialize(reader);
                    }
                    ReadFileStream.Close();
                    // An empty or missing password is left as it is; if decryption throws, the
                    // catch runs and the returned object keeps the stored, still-encrypted text.
                    if (!string.IsNullOrEmpty(vSettings.Password))
                    {
                        vSettings.Password = Encryption.Decrypt(vSettings.Password, md5Key);
                    }                   
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(rs.error + ": " + ex.Message);
            }
            return vSettings;
        }
        /// <summary>
        /// Writes settings to filePath as XML, creating the folder if needed and replacing any
        /// existing file; the password is encrypted with md5Key only for the write, then put back.
        /// </summary>
        public static void SaveSettings(DocSettings settings,string filePath,string md5Key)
        {
            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            }
            if (File.Exists(filePath) == true)
            {
                File.Delete(filePath);
            }
            // Kept so the plain password can be restored to the caller's object after
            // serialization.
            string password = settings.Password;
            if (!string.IsNullOrEmpty(settings.Password))
            {
                settings.Password = Encryption.Encrypt(settings.Password, md5Key);
            }

            Stream WriteFileStream = File.Open(filePath, FileMode.Create);
            XmlSerializer WriteSerializer = new XmlSerializer(typeof(DocSettings));
            WriteSerializer.Serialize(WriteFileStream, settings);
            WriteFileStream.Close();
            settings.Password = password;

        }
        /// <summary>
        /// Joins the non-blank items with a comma after each one, so a and b give a,b, and an empty
        /// list gives null; every item must be a string or the loop's cast throws.
        /// </summary>
        public static string GetTagStr(ListBox lBox)
        {
            string tagStr = null;
            foreach (string str in lBox.Items)
            {
                if (!string.IsNullOrEmpty(str) && !string.IsNullOrWhiteSpace(str))
                {
                    tagStr = tagStr + str + ",";
                }
            }
            return tagStr;
        }
        /// <summary>
        /// Rebuilds the list from a comma-separated string, trimming each part and dropping blank
        /// ones, so a, b, gives the items a and b; this reads back what GetTagStr writes. A null or
        /// empty string leaves the list cleared.
        /// </summary>
        public static void FillTag(ref ListBox lBox,string tagList)
        {
            lBox.Items.Clear();
            if (!string.IsNullOrEmpty(tagList))
            {
                string[] items = tagList.Split(',');
                foreach (string str in items)
                {
                    if (!string.IsNullOrEmpty(str) && !string.IsNullOrWhiteSpace(str))
                    {
                        lBox.Items.Add(str.Trim());
                    }
                }
            }
        }
        /// <summary>
        /// Like GetTagStr but returns the non-blank items as a list, untrimmed.
        /// </summary>
        public static List<string> GetTagList(ListBox lBox)
        {
            List<string> list = new List<string>();
            foreach (string str in lBox.Items)
            {
                if (!string.IsNullOrEmpty(str) && !string.IsNullOrWhiteSpace(str))
                {
                    list.Add(str);
                }
            }
            return list;
        }
        /// <summary>
        /// Fetches the category list from the document service and lets the user pick one in
        /// FrmSelectDialog; catId and catDesc change only when a value is selected. On a failed
        /// response it shows the service's error message and returns with both left as passed.
        /// </summary>
        public static void SelectCat(DocClient docClient,ref string catDesc,ref long? catId)
        {
            List<Document.Library.DocCategoryExtended> docCatList = new List<Document.Library.DocCategoryExtended>();
            Document.Library.DocCategoryResponse  docCatResp = new Document.Library.DocCategoryResponse ();

            Document.Library.IDocRequest request = new Document.Library.IDocRequest();
            // docClient fills the request before it is sent to GetCategoryList through the proxy.
            docClient.FillRequestInfo(request);

            docCatResp = docClient.GetProxy().GetCategoryList(request);

            if (docCatResp.Success == false)
            {
                MessageBox.Show(docCatResp.ErrorMessage, rs.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            docCatList = docCatResp.CategoryList;

            Util.DataMapping.Mapping mapping = new Util.DataMapping.Mapping();
            DataTable dt = mapping.ConvertListToDataTable(docCatList);

            using (FrmSelectDialog frm = new FrmSelectDialog())
            {
                List<DataGridViewColumn> columnList = new List<DataGridViewColumn>();
                DataGridViewColumn column = new DataGridViewColumn();

                #region CATEGORY DESC WITH DEEP
                // These column names are the ones used for xDisplayMember, xValueMember and the
                // Description cell read later, so they must stay in step.
                column = new DataGridViewColumn();
                column.Name = "DescriptionWithDeep";
                column.HeaderText = rs.cat;
                columnList.Add(column);
                #endregion

                #region CATEGORY DESC
                column = new DataGridViewColumn();
                column.Name = "Description";
                column.Visible = false;
                columnList.Add(column);
                #endregion

                #region CATEGORY ID
                column = new DataGridViewColumn();
                column.Name = "DocCategoryId";
                column.Visible = false;
                columnList.Add(column);
                #endregion 

                frm.xColumnList = columnList;
                frm.xDataSource = dt;
                frm.xDisplayMember = "DescriptionWithDeep";
                frm.xValueMember = "DocCategoryId";
                frm.xFormCaption = rs.catList;
                frm.ShowDialog();

                // When no value is selected, both ref arguments are left untouched.
                if (frm.xSelectedValue != null)
                {
                    // The cast needs the selected value to be a boxed long; the description comes
                    // from the hidden Description column, not from the DescriptionWithDeep display
                    // text.
                    catId = (Int64?)frm.xSelectedValue;
                    catDesc = frm.xSelectedRow.Cells["Description"].Value.ToString();
                }               
            }
        }
        /// <summary>
        /// Places the label 5 pixels to the left of the control and keeps its own Y, so a control
        /// at X 200 with a label 60 wide puts the label at X 135; the overloads below apply the
        /// same rule.
        /// </summary>
        public static void FormatDist(ref Label label,TextBox obj)
        {
            label.Location = new Point(obj.Location.X - label.Size.Width - 5, label.Location.Y);
        }
        public static void FormatDist(ref Label label, DateTimePicker obj)
        {
            label.Location = new Point(obj.Location.X - label.Size.Width - 5, label.Location.Y);
        }
        public static void FormatDist(ref Label label, Button obj)
        {
            label.Location = new Point(obj.Location.X - label.Size.Width - 5, label.Location.Y);
        }       
        /// <summary>
        /// Returns rows of the bound DataTable whose Col.Check value is true, in table order rather
        /// than the grid's sort order; DBNull counts as unchecked, and an unbound grid gives an
        /// empty list.
        /// </summary>
        public static List<DataRow> GetCheckedRows(DataGridView grid)
        {
            List<DataRow> dr = new List<DataRow>();
            if (grid.DataSource == null)
            {
                return dr;
            }
            else
            {
                DataTable dt = (DataTable)grid.DataSource;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][Col.Check] != System.DBNull.Value && Convert.ToBoolean(dt.Rows[i][Col.Check]) == true)
                    {
                        dr.Add(dt.Rows[i]);
                    }
                }
                return dr;
            }
        }
        /// <summary>
        /// Counts rows by the same check rule as GetCheckedRows, returning 0 for an unbound grid.
        /// </summary>
        public static int GetCheckedRowCount(DataGridView grid)
        {
            int count = 0;
            if (grid.DataSource == null)
            {
                return 0;
            }
            else
            {
                DataTable dt = (DataTable)grid.DataSource;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr[Col.Check] != System.DBNull.Value && Convert.ToBoolean(dr[Col.Check]) == true)
                    {
                        count = count + 1;
                    }
                }
                return count;
            }
        }
        /// <summary>
        /// Returns a copy of dt with the same columns and one new blank row placed first, so a
        /// table of 3 rows gives 4 with index 0 blank; values are copied column by column by name.
        /// </summary>
        public static DataTable GetWithEmptyRow(DataTable dt,string sortColumn)
        {
            DataTable newTable = dt.Clone();
            DataRow drEmpty = newTable.NewRow();
            newTable.Rows.Add(drEmpty);

            foreach (DataRow dr in dt.Rows)
            {
                DataRow newRow = newTable.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    newRow[column.ColumnName] = dr[column.ColumnName];
                }
                newTable.Rows.Add(newRow);
            }
            return newTable;
        }
    }
}
