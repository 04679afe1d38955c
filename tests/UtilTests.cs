/*
 * Checks the utility library. It covers keyed encryption round trips, mapping between DataRows,
 * plain objects and table classes by name, byte-size formatting and file-type lookup, version
 * comparison and e-mail validation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Document.Library;
using Util;
using Util.DataLibrary;
using Util.DataMapping;
using Util.FileSystemManager;
using Util.TableLibrary;
using Xunit;

namespace Tests
{
    public class UtilTests
    {
        [Fact]
        public void Encryption_RoundTripsOnlyWithTheSameKey()
        {
            string cipher = Util.Encryption.Encryption.Encrypt("Gizli şifre 123", "md5-key");
            Assert.NotEqual("Gizli şifre 123", cipher);
            Assert.Equal("Gizli şifre 123", Util.Encryption.Encryption.Decrypt(cipher, "md5-key"));
            string other;
            // A wrong key may throw a CryptographicException or return other text; either way the
            // result must not be the original text.
            try { other = Util.Encryption.Encryption.Decrypt(cipher, "another-key"); }
            catch (System.Security.Cryptography.CryptographicException) { other = null; }
            Assert.NotEqual("Gizli şifre 123", other);
        }

        [Fact]
        public void Mapping_MatchesColumnsAndPropertiesIgnoringUnderscoresAndCase()
        {
            DataTable table = new DataTable();
            table.Columns.Add("DEPT_ID", typeof(long));
            table.Columns.Add("DEPT_NAME", typeof(string));
            table.Columns.Add("CUSTOMER_ID", typeof(long));
            // The column names use upper case and underscores, while the properties are Pascal
            // case; DEPT_ID must still reach DeptId.
            DataRow row = table.Rows.Add(7L, "Muhasebe", 3L);
            Mapping mapping = new Mapping();

            DocDept dept = new DocDept();
            mapping.DataRowToObject(row, dept);
            Assert.Equal(7L, dept.DeptId);
            Assert.Equal("Muhasebe", dept.DeptName);

            DOC_DEPT tableDept = new DOC_DEPT();
            // CustomerId can only reach tableDept through dept, so the 3 passing here also shows
            // that DataRowToObject filled a customer id on dept.
            mapping.ObjectToBaseTable(dept, tableDept);
            Assert.Equal(7L, tableDept.DeptId.Value);
            Assert.Equal(3L, tableDept.CustomerId.Value);

            DocDept back = new DocDept();
            // DeptName is named as an excluded property, so it stays null on the new object while
            // DeptId is still copied.
            mapping.BaseTableToObject(tableDept, back, false, "DeptName");
            Assert.Equal(7L, back.DeptId);
            Assert.Null(back.DeptName);
        }

        /// <summary>
        /// DeptId has a table field type that a plain column value is not copied into, and DeptName
        /// is typed object, which takes any value.
        /// </summary>
        private class Holder { public LongField DeptId { get; set; } public object DeptName { get; set; } }

        [Fact]
        public void Mapping_SkipsUnsetFieldsAndTakesObjectTypedProperties()
        {
            DataTable table = new DataTable();
            table.Columns.Add("DEPT_ID", typeof(long));
            table.Columns.Add("DEPT_NAME", typeof(string));
            Mapping mapping = new Mapping();

            Holder holder = new Holder();
            // The long column value is not put into the LongField property, so DeptId stays null,
            // while the object-typed DeptName takes the string.
            mapping.DataRowToObject(table.Rows.Add(7L, "Muhasebe"), holder);
            Assert.Null(holder.DeptId);
            Assert.Equal("Muhasebe", holder.DeptName);

            DOC_DEPT tableDept = new DOC_DEPT();
            // A null DeptId on the source leaves the table field's Value null instead of failing.
            mapping.ObjectToBaseTable(holder, tableDept);
            Assert.Null(tableDept.DeptId.Value);
            Assert.Equal("Muhasebe", tableDept.DeptName.Value);

            // Columns are named after the properties, not the database names, and the null DeptId
            // becomes DBNull.Value.
            DataTable dt = mapping.ConvertListToDataTable(new List<Holder> { holder });
            Assert.Equal(DBNull.Value, dt.Rows[0]["DeptId"]);
            Assert.Equal("Muhasebe", dt.Rows[0]["DeptName"]);
        }

        [Fact]
        public void FileSystemManager_ConvertsSizesAndNamesFileTypes()
        {
            // A partial kilobyte counts as a whole one, so 10 bytes give 1 and 2048 give exactly
            // 2.
            Assert.Equal(1L, FileSystemManager.ConvertByteToKb(10));
            Assert.Equal(2L, FileSystemManager.ConvertByteToKb(2048));
            Assert.Equal("500 Bytes", FileSystemManager.ConvertByteToStr(500));
            Assert.Equal("2 KB", FileSystemManager.ConvertByteToStr(2048));
            // 1572864 is 1.5 * 1048576; the comma is replaced so the check holds under cultures
            // that use a decimal comma.
            Assert.Equal("1.5 MB", FileSystemManager.ConvertByteToStr(1572864).Replace(',', '.'));
            Assert.Equal("2 mb.", FileSystemManager.ConvertKbToStr(2048));
            Assert.Equal("1.5 gb.", FileSystemManager.ConvertMbToStr(1500).Replace(',', '.'));
            Assert.Equal(FileType.Photo, FileSystemManager.GetFileType("Tatil.JPG"));
            Assert.Equal(FileType.Video, FileSystemManager.GetFileType("film.mp4"));
            Assert.Null(FileSystemManager.GetFileType("README"));
            // Only the text after the last dot counts, and it comes back upper-cased, so a.b.pdf
            // gives PDF.
            Assert.Equal("PDF", FileSystemManager.GetFileExtension("a.b.pdf"));
        }

        [Fact]
        public void CompareVersion_TellsWhichVersionIsNewer()
        {
            Assert.Equal(0, Helper.CompareVersion("1.2.3.4", "1.2.3.4"));
            Assert.Equal(1, Helper.CompareVersion("1.2.3.5", "1.2.3.4"));
            Assert.Equal(2, Helper.CompareVersion("1.2.3.4", "2.0.0.0"));
            // Parts are compared in order and numerically: 1 < 2 in the second part decides it,
            // and the later 10 against 0 is never reached. The result is 0 for equal, 1 when the
            // first is newer and 2 when the second is newer.
            Assert.Equal(2, Helper.CompareVersion("1.1.10.0", "1.2.0.0"));
            Assert.Equal(1, Helper.CompareVersion("1.2.0.0", "1.1.20.0"));
        }

        [Fact]
        public void IsValidEmail_IsFalseForEmptyAddresses()
        {
            Assert.True(Helper.IsValidEmail("ali@ornek.com"));
            // Both the empty string and null must give false instead of throwing.
            Assert.False(Helper.IsValidEmail(""));
            Assert.False(Helper.IsValidEmail(null));
        }
    }
}
