/*
 * Renames each requested document version to its category description followed by its tags, saves
 * the new name and writes an access-log row for it. For every id, the version and its category are
 * loaded under the request's customer, the name is built and cleaned, the row is updated and a log
 * entry records the elapsed milliseconds. A missing version or category ends the loop with error
 * code 1, and versions renamed earlier in the loop stay renamed. DocException codes pass through
 * unchanged, and any other exception is logged and reported as code 2.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Document.Library;
using Util.DataAccess;
using Util.TableLibrary;

namespace Document.Core
{
    public partial class Core
    {
        public UpdateFilenameResponse UpdateFilenameWithTag(UpdateFilenameRequest req, DbManager dbMan)
        {
            Document.Function.Function func = new Document.Function.Function(req.LangCode);
            UpdateFilenameResponse res = new UpdateFilenameResponse();
            List<DocVer> docVers = new List<DocVer>();

            try
            {
                foreach (long? docVerId in req.DocVerIdList)
                {
                    // Timing starts here, so the logged duration covers both selects, the tag
                    // read, the update and building the response entry.
                    long startTicks = System.Environment.TickCount;
                    DOC_VER docVer = new DOC_VER();
                    docVer.DocVerId.WhereValue = docVerId;
                    docVer.CustomerId.WhereValue = req.CustomerId;
                    docVer = (DOC_VER)dbMan.SelectBaseTable(docVer);
                    if (docVer == null)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.docNotFound + ": " + docVerId;
                        return res;
                    }
                    DOC_CATEGORY cat = new DOC_CATEGORY();
                    cat.CustomerId.WhereValue = req.CustomerId;
                    cat.DocCategoryId.WhereValue = docVer.DocCategoryId.Value;
                    cat = (DOC_CATEGORY)dbMan.SelectBaseTable(cat);
                    if (cat == null)
                    {
                        res.ErrorCode = 1;
                        res.ErrorMessage = Messages.catNotFound + ": " + docVer.DocCategoryId.Value;
                        return res;
                    }
                    // Each tag is joined with a dot: category "Invoice" with tags "A" and "B"
                    // gives "Invoice.A.B".
                    string newFilename = cat.Description.Value;
                    DOC_TAG t = new DOC_TAG();
                    t.DocVerId.WhereValue = docVerId;
                    t.CustomerId.WhereValue = req.CustomerId;

                    List<DOC_TAG> TagTable = (List<DOC_TAG>)dbMan.SelectBaseTableList(t);
                    foreach (DOC_TAG tag in TagTable)
                    {
                        newFilename = newFilename + "." + tag.Tag.Value;
                    }

                    // The cut to 150 comes before the character removal and before the extension
                    // is added. The final name can therefore be longer than 150 by the dot and
                    // extension, or shorter once characters are removed.
                    if (newFilename.Length > 150)//windows dizin boyutunun anlamlı bir değer olabilmesi için.

                    {
                        newFilename = newFilename.Substring(0, 150);//Çok uzun kelimeleri kısaltmaya yarar.
                    }
                    //dosya dizinlerinde geçmeyen karakterleri replace edildi.
                    newFilename = newFilename.Replace("*", null).Replace("?", null).Replace("<", null).Replace(">", null).Replace("|", null).Replace(@"\", null).Replace("/", null).Replace(":", null).Replace("\"", null);


                    // The extension is added after the cleanup, so its characters are not
                    // filtered.
                    newFilename = newFilename + "." + docVer.FileExtension.Value;
                    docVer.FileName.Value = newFilename;
                    // The where values are set again so the update targets the same version and
                    // customer that were selected.
                    docVer.DocVerId.WhereValue = docVerId;
                    docVer.CustomerId.WhereValue = req.CustomerId;
                    dbMan.Update(docVer);

                    DocVer d = new DocVer();
                    d.DocVerId = docVerId;
                    d.FileName = newFilename;
                    docVers.Add(d);

                    long ticks = System.Environment.TickCount - startTicks;
                    DOC_ACCESS_LOG l = new DOC_ACCESS_LOG();
                    l.CustomerId.Value = req.CustomerId;
                    l.UserId.Value = req.UserId;
                    l.DocId.Value = docVer.DocId.Value;
                    l.DocVerId.Value = docVer.DocVerId.Value;
                    l.DocCategoryId.Value = docVer.DocCategoryId.Value;
                    l.DmlType.Value = DmlType.Update;
                    l.ApplicationName.Value = req.ApplicationName;
                    l.Ip.Value = req.Ip;
                    l.CreatedDate.Value = DateTime.Now;
                    l.Duration.Value = ticks;
                    l.FileSize.Value = docVer.FileSize.Value;
                    l.UserName.Value = req.UserName;
                    l.DocCategoryDesc.Value = cat.Description.Value;
                    l.FileName.Value = docVer.FileName.Value;

                    dbMan.Insert(l);
                }
                // DocList is set only after every id has been processed, so an early error return
                // leaves it unset here.
                res.DocList = docVers;
            }
            catch (DocException ex)
            {
                res.ErrorCode = ex.ErrCode;
                res.ErrorMessage = ex.ErrMessage;
                return res;
            }
            catch (Exception ex)
            {

                // The log call receives the request and this method's name, so the failure can be
                // traced to the renaming call.
                func.InsertExceptionLog(ex, req, MethodBase.GetCurrentMethod().Name, null, null);

                res.ErrorCode = 2;
                res.ErrorMessage = Messages.generalErrMsg;
                return res;
            }
            // Success is set only when the loop completes. An empty id list succeeds with an empty
            // DocList.
            res.Success = true;
            return res;
        }
    }
}
