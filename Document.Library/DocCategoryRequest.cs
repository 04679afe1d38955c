/*
 * Bundles a DocCategory with a DmlType string for serialization; both are plain properties, so the
 * request does not ensure a category is present or that DmlType is one of the DmlType codes.
 */
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocCategoryRequest : IDocRequest
    {
        #region Private-Level Members

        private DocCategory _category;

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
        public DocCategory Category
        {
            get
            {
                return _category;
            }

            set
            {
                _category = value;
            }
        }

        #endregion

    }
}
