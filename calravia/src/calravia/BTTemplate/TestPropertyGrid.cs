using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using VisualHint.SmartPropertyGrid;
using calravia.common.Grids.PropertyGrids;


namespace calravia.BTTemplate
{
    /// <summary>
    /// Property grid for testing purpose.
    /// </summary>
    class TestPropertyGrid : BTPropertyGrid
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nodeName">name of the propertyGrid node</param>
        public TestPropertyGrid(string nodeName)
            : base(nodeName)
        {
        }

        /// <summary>
        /// see method of base class
        /// </summary>
        /// <param name="data"></param>
        public override void SetData(object data)
        {
            // Test grid ignores incoming data; its content is fixed in Draw.
            return;
        }

        /// <summary>
        /// Draw the grid.
        /// </summary>
        /// <param name="nodeLabel"></param>
        public override void Draw(string nodeLabel)
        {

            // Clears the grid so that repeated Draw calls do not append duplicate properties.
            this.Clear();

            //Populate 
            RootEnum = AppendRootCategory(-1, nodeLabel);
            RootEnum.Property.Comment = String.Empty;


            // Id is set before each AppendManagedProperty, so each property gets its own id: 1, 2
            // and 3.
            Id = 1;
            PropertyEnumerator prop = AppendManagedProperty(RootEnum, Id,
                "Test button", typeof(string), "192.168.1.1", "comment1");
            // The Tag drives the colours in TiDrawManager: "OK" draws normally, "KO" in red.
            prop.Property.Tag = "OK";
            prop.Property.Feel = GetRegisteredFeel("button");

             Id = 2;
            prop = AppendManagedProperty(RootEnum, Id,
                 "Test mask", typeof(string), "12345", "comment2");
            prop.Property.Tag = "OK";
            prop.Property.Feel = GetRegisteredFeel("maskededit");
            // The mask of nine '9' characters accepts up to nine digits, padded with spaces.
            prop.Property.Value.Look = new PropertyMaskedEditLook("999999999", ' ');

            Id = 3;
            prop = AppendManagedProperty(RootEnum, Id,
                 "Test mask error", typeof(string), "66666", "comment3");
            // "KO" makes this row show the error colouring, so the red style can be checked.
            prop.Property.Tag = "KO";
            prop.Property.Feel = GetRegisteredFeel("maskededit");
            prop.Property.Value.Look = new PropertyMaskedEditLook("999999999", ' ');
        }

        /// <summary>
        /// see method of base class
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            return;
        }

        /// <summary>
        /// see method of base class
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyButtonClicked(VisualHint.SmartPropertyGrid.PropertyButtonClickedEventArgs e)
        {
            return;
        }

        /// <summary>
        /// see method of base class
        /// </summary>
        /// <returns></returns>
        public override bool CheckValidity()
        {
          
            // Always valid, so the test grid never blocks the caller.
            return true;
        }

    }
}
