/*
 * Extends DocCategory with a depth level and a description string for that depth, then wraps a
 * list of these extended categories in a response. DocCategoryResponse only holds the list, so any
 * ordering or depth values come from whoever fills it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Document.Library
{
    [DataContract]
    public class DocCategoryExtended : DocCategory
    {
        #region Private-Level Members
        private string _descriptionWithDeep;
        /// <summary>
        /// Int32 defaults to 0 when never set, so an unset depth cannot be told apart from level 0.
        /// </summary>
        private Int32 _deepLevel;

        #endregion


        #region Public-Level Members

        [DataMember]
        public Int32 DeepLevel
        {
            get
            {
                return _deepLevel;
            }

            set
            {
                _deepLevel = value;
            }
        }

        [DataMember]
        public string DescriptionWithDeep
        {
            get
            {
                return _descriptionWithDeep;
            }

            set
            {
                _descriptionWithDeep = value;
            }
        }


        #endregion

    }

    [DataContract]
    public class DocCategoryResponse : IDocResponse
    {
        #region Private-Level Members

        /// <summary>
        /// Typed as the extended class so the depth fields travel with each category.
        /// </summary>
        private List<DocCategoryExtended> _categoryList;

        #endregion


        #region Public-Level Members
        [DataMember]
        public List<DocCategoryExtended> CategoryList
        {
            get
            {
                return _categoryList;
            }

            set
            {
                _categoryList = value;
            }
        }

        #endregion
    }
}
