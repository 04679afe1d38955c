/*
 * Holds scan results: ScanResponse carries only a success flag, and ScanSaveResponse adds the list
 * of saved file paths.
 */
using System;
using System.Collections.Generic;

namespace Util.Scan
{
    public class ScanResponse
    {
        #region Members

        private bool _success;
        #endregion

        #region Properties

        /// <summary>
        /// Scanning successful?
        /// </summary>
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        #endregion
    }
    

    public class ScanSaveResponse : ScanResponse
    {
        #region Members
        private List<String> _filePathList;
        #endregion

        #region Properties

        /// <summary>
        /// Null until a caller assigns it; the setter keeps the given list itself, so later changes
        /// to that list show here.
        /// </summary>
        public List<String> FilePathList
        {
            get { return _filePathList; }
            set { _filePathList = value; }
        }

        #endregion
    }
}
