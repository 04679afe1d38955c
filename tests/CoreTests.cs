/*
 * Checks that building Document.Core.Core refuses a bad request with a DocException in four cases:
 * a wrong password, an unknown e-mail, an expired customer, and a session id that a later login
 * replaced.
 */
using System;
using Document.Library;
using Util.DataAccess;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Builds Core inside its own DbManager and returns the thrown DocException, so callers can
        /// check its ErrCode.
        /// </summary>
        private static DocException Refusal(IDocRequest req)
        {
            using (DbManager dbMan = new DbManager())
            {
                return Assert.Throws<DocException>(() => new Document.Core.Core(req, dbMan));
            }
        }

        [Fact]
        public void Core_RefusesWrongPasswordAndUnknownEMail()
        {
            IDocRequest req = Accounts.Login(Accounts.NewCustomer());
            req.Password = "yanlis";
            Refusal(req);
            req.Password = Accounts.Password;
            req.EMail = "nobody" + Accounts.NextId() + "@test.local";
            Refusal(req);
        }

        [Fact]
        public void Core_RefusesAnExpiredCustomer()
        {
            IDocRequest req = Accounts.Login(Accounts.NewCustomer());
            using (DbManager dbMan = new DbManager())
            {
                Util.TableLibrary.DOC_CUSTOMER cust = new Util.TableLibrary.DOC_CUSTOMER();
                cust.CustomerId.WhereValue = req.CustomerId;
                cust = (Util.TableLibrary.DOC_CUSTOMER)dbMan.SelectBaseTable(cust);
                // The row read back is a new object, so its key is set again for Update. Update
                // writes every non-key column from this object, so reading the row first keeps the
                // other columns as they were.
                cust.CustomerId.WhereValue = req.CustomerId;
                cust.EndDate.Value = DateTime.Today.AddDays(1);
                dbMan.Update(cust);
            }
            Assert.Equal(DocErrCode.AccountExpired, Refusal(req).ErrCode);
        }

        [Fact]
        public void Core_RefusesASessionReplacedByAnotherLogin()
        {
            IDocRequest first = Accounts.Login(Accounts.NewCustomer());
            string oldSession = first.SessionId;
            // Logging in again with the same request gives the user a new session, so the old id
            // is put back to test it.
            Accounts.Login(first);
            first.SessionId = oldSession;
            Assert.Equal(DocErrCode.SessionEnded, Refusal(first).ErrCode);
        }
    }
}
