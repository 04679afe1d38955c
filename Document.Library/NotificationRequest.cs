/*
 * Bundles one DocNotification with a DmlType string for serialization; neither is required, and
 * DmlType can hold any string, not only the codes the DmlType class defines.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class NotificationRequest : IDocRequest
    {
        #region Private-Level Members

        private DocNotification _notification;

        /// <summary>
        /// Null when the caller sets no operation.
        /// </summary>
        private string _dmlType;


        #endregion


        #region Public-Level Members

        [DataMember]
        public string DmlType
        {
            get
            {
                return _dmlType;
            }

            set
            {
                _dmlType = value;
            }
        }



        [DataMember]
        public DocNotification Notification
        {
            get
            {
                return _notification;
            }

            set
            {
                _notification = value;
            }
        }

        #endregion

    }
}
