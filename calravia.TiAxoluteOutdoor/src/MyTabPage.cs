/*
 * Tab page that carries a LayoutTemplate, given either through the constructor or later through
 * the Template property.
 */
namespace calravia.TiAxoluteOutdoor
{
    class MyTabPage : System.Windows.Forms.TabPage
    {
        private LayoutTemplate _tpl;

        public LayoutTemplate Template
        {
            get { return _tpl; }
            set { _tpl = value; }
        }

        public MyTabPage()
            : base()
        { }
        public MyTabPage(LayoutTemplate template)
        {
            _tpl = template;
        }
    }
}
