/*
 * Creates test customers and users directly in the database, builds requests carrying their
 * credentials, and logs them in through DocumentOperations. One shared counter, NextId, supplies
 * every customer id, user id and address number. The static constructor starts an SMTP sink that
 * writes the mails the jobs send into MailFolder. A new user's request has no session until it is
 * passed through Login.
 */
using System;
using Document.Library;
using Util.DataAccess;
using Util.TableLibrary;

// the jobs' delete-then-insert transactions deadlock in MariaDB when test classes run side by side
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /* Operator data for tests: a customer and its owner user, inserted as an operator would. */
    public static class Accounts
    {
        /// <summary>
        /// Starts at a random multiple of 1000 between 1,000 and 99,999,000, so separate runs
        /// against the same database are unlikely to reuse ids.
        /// </summary>
        private static long _nextId = new Random().Next(1, 100000) * 1000;
        public const string Password = "Sifre_123";
        /// <summary>
        /// The folder where the sink writes .eml files, which ForgotPassword reads back.
        /// </summary>
        public const string MailFolder = "/tmp/backend-mail";

        /* The mail jobs send to the SMTP port of the shipped configuration: start the sink there unless one runs. */
        static Accounts()
        {
            // A SocketException, such as the port already being bound by a running sink, is
            // swallowed, and the tests use whichever sink is there.
            try { new SmtpSink.SmtpSink(2525, MailFolder).Start(); }
            catch (System.Net.Sockets.SocketException) { }
        }

        public static long NextId()
        {
            // The increment is atomic, so concurrent callers always get distinct values.
            return System.Threading.Interlocked.Increment(ref _nextId);
        }

        public static IDocRequest NewCustomer(long userLimit = 10, long diskLimit = 1073741824)
        {
            // The customer id comes from the same counter as the user ids. The owner user is
            // inserted first with this id, and the customer row then points to it.
            long custId = NextId();
            IDocRequest req = NewRequest(NewUser(custId, null, diskLimit));
            using (DbManager dbMan = new DbManager())
            {
                DOC_CUSTOMER cust = new DOC_CUSTOMER();
                cust.CustomerId.Value = custId;
                cust.UserId.Value = req.UserId;
                cust.CompanyName.Value = "Firma " + custId;
                cust.Active.Value = 1;
                // The active period starts 30 days ago and ends in a year, so today falls within
                // it.
                cust.StartDate.Value = DateTime.Today.AddDays(-30);
                cust.EndDate.Value = DateTime.Today.AddYears(1);
                cust.UserLimit.Value = userLimit;
                cust.DiskLimit.Value = diskLimit;
                cust.DiskUsage.Value = 0;
                // The count starts at 1 for the owner user inserted above.
                cust.UserCount.Value = 1;
                dbMan.Insert(cust);
            }
            return req;
        }

        public static DOC_USER NewUser(long custId, long? deptId, long diskLimit = 1073741824)
        {
            using (DbManager dbMan = new DbManager())
            {
                // The password is stored encrypted with the value of the Md5Key setting. Tests
                // always log in with the plain Password constant.
                string key = new Document.Function.Function().GetValueFromIssConfig(IssCfgVariable.Md5Key, dbMan);
                DOC_USER user = new DOC_USER();
                user.UserId.Value = NextId();
                user.CustomerId.Value = custId;
                user.DeptId.Value = deptId;
                user.EMail.Value = "user" + user.UserId.Value + "@test.local";
                user.Name.Value = "Kullanıcı " + user.UserId.Value;
                user.Password.Value = Util.Encryption.Encryption.Encrypt(Password, key);
                user.Active.Value = 1;
                user.DiskLimit.Value = diskLimit;
                user.DiskUsage.Value = 0;
                user.LangCode.Value = LangCode.English;
                dbMan.Insert(user);
                return user;
            }
        }

        /// <summary>
        /// Carries the user's ids and plain password but no session; Login adds the session.
        /// </summary>
        public static IDocRequest NewRequest(DOC_USER user)
        {
            IDocRequest req = new IDocRequest();
            req.EMail = user.EMail.Value;
            req.Password = Password;
            req.ApplicationName = ApplicationName.Desktop;
            req.LangCode = LangCode.English;
            req.UserId = user.UserId.Value;
            req.CustomerId = user.CustomerId.Value;
            return req;
        }

        /* The user's credentials and session on a request, as the client's FillRequestInfo puts them. */
        public static T As<T>(IDocRequest user, T req) where T : IDocRequest
        {
            // Only the e-mail, password, session, application and language are copied; UserId and
            // CustomerId on req are left as they are.
            req.EMail = user.EMail;
            req.Password = user.Password;
            req.SessionId = user.SessionId;
            req.ApplicationName = ApplicationName.Desktop;
            req.LangCode = LangCode.English;
            return req;
        }

        /* Logs in through the service as the client does and keeps the session id. */
        public static IDocRequest Login(IDocRequest req)
        {
            LoginResponse res = new Document.Operations.DocumentOperations().Login(req);
            // A failed login throws with the job's message, so a broken setup stops the test at
            // once.
            if (!res.Success)
                throw new Exception(res.ErrorMessage);
            req.SessionId = res.SessionId;
            return req;
        }
    }
}
