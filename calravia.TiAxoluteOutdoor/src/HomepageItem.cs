/*
 * Holds one homepage entry: a template number, four free string parameters and a changed flag. The
 * constructor stores all five values and always starts Changed as false. Every property is a plain
 * get/set with no checks, so setting a parameter never raises Changed by itself.
 */
using System;
using calravia.common.Grids;
using System.Windows.Forms;
using calravia.common.utils;
using calravia.common.Exceptions;
using calravia.BTUtils;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI;

namespace calravia.TiAxoluteOutdoor
{
    #region HomepageItem

    public class HomepageItem
    {
        private int _template;
        private string _param1;
        private string _param2;
        private string _param3;
        private string _param4;
        /// <summary>
        /// Only the constructor writes this field directly. After that it moves only through the
        /// Changed setter, so a caller that edits a parameter must also set Changed if the edit
        /// should be noticed.
        /// </summary>
        private Boolean _changed;

        public HomepageItem(int template,
            string param1, string param2, string param3, string param4)
        {
            _template = template;
            _param1 = param1;
            _param2 = param2;
            _param3 = param3;
            _param4 = param4;
            _changed = false;
        }

        public int Template
        {
            get { return _template; }
            set { _template = value; }
        }

        public string Param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        public string Param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        public string Param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }

        public string Param4
        {
            get { return _param4; }
            set { _param4 = value; }
        }
        public Boolean Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
    }
    #endregion
}
