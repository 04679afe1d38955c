/*
 * Runs DbManager's insert, select, update, delete and transaction calls against a live database
 * through the typed table classes, plus one raw SQL query. Each test keys its rows with a fresh
 * Accounts.NextId, so rows from other tests or runs don't match. Table objects carry the values to
 * write in Value and the key or filter in WhereValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Util.DataAccess;
using Util.TableLibrary;
using Xunit;

namespace Tests
{
    // Needs the database of db/start.sh (MariaDB through the SqlServerStandIn provider of App.config).
    public class DbManagerTests
    {
        /// <summary>
        /// Builds a key-only department object: only DeptId's WhereValue is set, which is what
        /// Select, Update and Delete need.
        /// </summary>
        private static DOC_DEPT Dept(long id)
        {
            DOC_DEPT dept = new DOC_DEPT();
            dept.DeptId.WhereValue = id;
            return dept;
        }

        /// <summary>
        /// Inserts one tag row for a document version; several rows may share the same version id.
        /// </summary>
        private static void InsertTag(DbManager db, long docVerId, string tag)
        {
            DOC_TAG t = new DOC_TAG();
            t.DocVerId.Value = docVerId;
            t.Tag.Value = tag;
            db.Insert(t);
        }

        [Fact]
        public void Insert_RowIsReadBackBySelectAndSelectBaseTable()
        {
            long id = Accounts.NextId();
            using (DbManager db = new DbManager())
            {
                DOC_CUSTOMER cust = new DOC_CUSTOMER();
                cust.CustomerId.Value = id;
                cust.CompanyName.Value = "Şirket A.Ş.";
                cust.EndDate.Value = new DateTime(2030, 1, 2, 3, 4, 5);
                db.Insert(cust);

                DOC_CUSTOMER key = new DOC_CUSTOMER();
                key.CustomerId.WhereValue = id;
                DataTable dt = db.Select(key);
                Assert.Equal(1, dt.Rows.Count);
                // Select returns a DataTable with the database column names, and the Turkish
                // characters must come back unchanged.
                Assert.Equal("Şirket A.Ş.", dt.Rows[0]["COMPANY_NAME"]);

                DOC_CUSTOMER read = (DOC_CUSTOMER)db.SelectBaseTable(key);
                Assert.Equal(id, read.CustomerId.Value);
                Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5), read.EndDate.Value);
                // A column never set on insert reads back as null.
                Assert.Null(read.UserLimit.Value);
            }
        }

        [Fact]
        public void SelectBaseTableList_MapsEveryMatchingRow()
        {
            long docVerId = Accounts.NextId();
            using (DbManager db = new DbManager())
            {
                InsertTag(db, docVerId, "fatura");
                InsertTag(db, docVerId, "sözleşme");
                DOC_TAG key = new DOC_TAG();
                key.DocVerId.WhereValue = docVerId;
                List<DOC_TAG> tags = (List<DOC_TAG>)db.SelectBaseTableList(key);
                // The returned order is not relied on, so the tags are sorted before comparing.
                string[] got = tags.ConvertAll(t => t.Tag.Value).ToArray();
                Array.Sort(got);
                Assert.Equal(new[] { "fatura", "sözleşme" }, got);
            }
        }

        [Fact]
        public void Update_WritesEveryNonKeyFieldOfTheKeyedRowOnly()
        {
            long id = Accounts.NextId(), other = Accounts.NextId();
            using (DbManager db = new DbManager())
            {
                foreach (long i in new[] { id, other })
                {
                    DOC_DEPT d = new DOC_DEPT();
                    d.DeptId.Value = i;
                    d.DeptCode.Value = "MUH";
                    d.DeptName.Value = "Muhasebe";
                    db.Insert(d);
                }
                DOC_DEPT upd = Dept(id);
                upd.DeptName.Value = "Finans";
                db.Update(upd);

                DOC_DEPT read = (DOC_DEPT)db.SelectBaseTable(Dept(id));
                Assert.Equal("Finans", read.DeptName.Value);
                // Update writes every non-key field, so DeptCode, left unset on the update object,
                // becomes null. The other row keeps MUH because the update matches on the key
                // only.
                Assert.Null(read.DeptCode.Value);
                Assert.Equal("MUH", ((DOC_DEPT)db.SelectBaseTable(Dept(other))).DeptCode.Value);
            }
        }

        [Fact]
        public void Delete_RemovesTheKeyedRow()
        {
            long id = Accounts.NextId();
            using (DbManager db = new DbManager())
            {
                DOC_DEPT d = new DOC_DEPT();
                d.DeptId.Value = id;
                db.Insert(d);
                db.Delete(Dept(id));
                // SelectBaseTable gives null, not an exception, when no row matches.
                Assert.Null(db.SelectBaseTable(Dept(id)));
            }
        }

        [Fact]
        public void Rollback_UndoesWritesOfTheTransaction()
        {
            long id = Accounts.NextId();
            using (DbManager db = new DbManager())
            {
                db.BeginTransaction();
                DOC_DEPT d = new DOC_DEPT();
                d.DeptId.Value = id;
                db.Insert(d);
                // Inside the transaction, the same manager sees its own uncommitted row.
                Assert.NotNull(db.SelectBaseTable(Dept(id)));
                db.Rollback();
            }
            // A second manager checks after the first is disposed, so the rolled-back row must be
            // gone for good.
            using (DbManager db = new DbManager())
                Assert.Null(db.SelectBaseTable(Dept(id)));
        }

        [Fact]
        public void KeyedCalls_WithoutPrimaryKeyAreRefused()
        {
            using (DbManager db = new DbManager())
            {
                DOC_DEPT d = new DOC_DEPT();
                // A WhereValue on a non-key column is not enough, because keyed calls need the
                // primary key.
                d.DeptName.WhereValue = "Muhasebe";
                Exception ex = Assert.Throws<Exception>(() => db.Delete(d));
                Assert.StartsWith("Primary key set edilmeli", ex.Message);
            }
        }

        [Fact]
        public void SelectBaseTable_RefusesTooManyRows()
        {
            long docVerId = Accounts.NextId();
            using (DbManager db = new DbManager())
            {
                InsertTag(db, docVerId, "a");
                InsertTag(db, docVerId, "b");
                DOC_TAG key = new DOC_TAG();
                // Marking DocVerId as primary passes the key check, so the two matching rows reach
                // the row-count check instead.
                key.DocVerId.IsPrimary = true;
                key.DocVerId.WhereValue = docVerId;
                Exception ex = Assert.Throws<Exception>(() => db.SelectBaseTable(key));
                Assert.Equal("Too many rows", ex.Message);
            }
        }

        [Fact]
        public void TagListSubquery_OfSearchDocJoinsTheTagsInOrder()
        {
            long docVerId = Accounts.NextId();
            using (DbManager db = new DbManager())
            {
                DOC_VER ver = new DOC_VER();
                ver.DocVerId.Value = docVerId;
                db.Insert(ver);
                InsertTag(db, docVerId, "zeytin");
                InsertTag(db, docVerId, "armut");
                // FOR XML PATH('') joins each tag plus ', ' into one string in TAG order. The
                // result therefore ends with a trailing separator: armut, zeytin, .
                string sql = @"SELECT V.DOC_VER_ID,
                                      (SELECT TAG +', ' FROM DOC_TAG WHERE DOC_VER_ID=V.DOC_VER_ID ORDER BY TAG FOR XML path('') , TYPE) AS TAG_LIST_STR
                                 FROM DOC_VER V
                                WHERE V.DOC_VER_ID = @PRM1";
                // The parameter named prm1 binds to @PRM1 in the SQL.
                DataTable dt = db.ExecuteDataTable(sql, db.GetNewDbParameter("prm1", docVerId, DbType.Int64));
                Assert.Equal("armut, zeytin, ", dt.Rows[0]["TAG_LIST_STR"].ToString());
            }
        }
    }
}
