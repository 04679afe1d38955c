/*
 * Inserts, updates or deletes one notification entry (a day plus an e-mail address) for the
 * request's customer, chosen by req.DmlType, inside a database transaction. The transaction is
 * committed only when the chosen branch completes. Validation failures return code 1 with a
 * specific message, a DocException passes on its own code and text, and any other exception is
 * logged and returned as code 2 with the general message.
 */
using System;
using System.Reflection;
using Document.Function;
using Document.Library;
using Util.DataAccess;
using Util.DataMapping;
using Util.TableLibrary;
namespace Document.Core
{
    public partial class Core
    {
        public IDocResponse NotificationDml(NotificationRequest req, DbManager dbMan)
        {
            var res = new IDocResponse();
            var func = new Function.Function(req.LangCode);

            try
            {
                 // Runs before any other check; a DocException thrown here ends up in the first
                 // catch.
                 OnlyCustomerCanDoControl(req, dbMan);

                if (req.Notification == null)
                {
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.prmMandatory;
                    return res;
                }


                dbMan.BeginTransaction();

                var mapping = new Mapping();

                // Insert and update share the same rules: Day must be present, and EMail must be
                // non-empty and accepted by Util.Helper.IsValidEmail. Update also requires a
                // DocNotificationId.
                if (req.DmlType == DmlType.Insert)
                {
                    if (!req.Notification.Day.HasValue)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.dayMandatory;
                        return res;
                    }
                    if (string.IsNullOrEmpty(req.Notification.EMail))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.emailMandatory;
                        return res;
                    }
                    if (!Util.Helper.IsValidEmail(req.Notification.EMail))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.invalidEmail;
                        return res;
                    }

                    // The new id is written into req.Notification before mapping so that
                    // ObjectToBaseTable carries it into the row; any id the client sent is
                    // replaced.
                    req.Notification.DocNotificationId = func.GetNextValueFromSeq(SeqVariable.DocNotificationId);

                    var dbNotification = new DOC_NOTIFICATION();
                    mapping.ObjectToBaseTable(req.Notification, dbNotification);

                    // Set after mapping so the row is stored under the request's customer whatever
                    // the client object held.
                    dbNotification.CustomerId.Value = req.CustomerId;
                    dbMan.Insert(dbNotification);
                }
                else if (req.DmlType == DmlType.Update)
                {
                    if (!req.Notification.DocNotificationId.HasValue)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.idMandatory;
                        return res;
                    }
                    if (!req.Notification.Day.HasValue)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.dayMandatory;
                        return res;
                    }
                    if (string.IsNullOrEmpty(req.Notification.EMail))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.emailMandatory;
                        return res;
                    }
                    if (!Util.Helper.IsValidEmail(req.Notification.EMail))
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.invalidEmail;
                        return res;
                    }

                    var dbNotification = new DOC_NOTIFICATION();
                    mapping.ObjectToBaseTable(req.Notification, dbNotification);
                    // Filtering on both CustomerId and DocNotificationId limits the update to a
                    // row that has this id under this customer.
                    dbNotification.CustomerId.Value = req.CustomerId;
                    dbNotification.CustomerId.WhereValue = req.CustomerId;
                    dbNotification.DocNotificationId.WhereValue = req.Notification.DocNotificationId.Value;

                    dbMan.Update(dbNotification);
                }
                else if (req.DmlType == DmlType.Delete)
                {
                    if (!req.Notification.DocNotificationId.HasValue)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.idMandatory;
                        return res;
                    }

                    // Delete needs only the id, and its filter is the request's CustomerId plus
                    // that DocNotificationId.
                    var dbNotification = new DOC_NOTIFICATION();
                    mapping.ObjectToBaseTable(req.Notification, dbNotification);
                    dbNotification.CustomerId.WhereValue = req.CustomerId;
                    dbNotification.DocNotificationId.WhereValue = req.Notification.DocNotificationId.Value;

                    dbMan.Delete(dbNotification);
                }
                else
                {
                    // A DmlType other than Insert, Update or Delete writes nothing and returns
                    // invalidDmlType.
                    res.ErrorCode = 1;
                    res.ErrorMessage = Messages.invalidDmlType;
                    return res;
                }

                // Reached only when a branch finishes without returning early.
                dbMan.Commit();
            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name);
                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }

            res.Success = true;
            return res;
        }
    }
}
