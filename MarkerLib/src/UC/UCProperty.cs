/*
 * Hosts a docked PropertyGrid for editing a BaseSymbolPropertyCollection and passes the grid's
 * value-changed notifications on to its own subscribers.
 */
using System.Windows.Forms;
using MarkerLib.MarkerProperties;
using MarkerLib.Classes;

namespace MarkerLib.UC
{
    public partial class UCProperty : UserControl
    {
        private BaseSymbolPropertyCollection m_SymProperty;
        public UCProperty()
        {
            InitializeComponent();
            this.propertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid1_PropertyValueChanged);
        }

        public BaseSymbolPropertyCollection SymProperty
        {
            get { return m_SymProperty; }
            set
            {
                m_SymProperty = value;
                // The grid edits whatever SymbolService.GetObjectProperties returns for the
                // collection, not the collection itself. Each assignment calls it again.
                propertyGrid1.SelectedObject = SymbolService.GetObjectProperties(m_SymProperty);
            }
        }

        public event PropertyValueChangedEventHandler PropertyValueChanged;

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Forwarded with the grid's own sender and arguments; with no subscribers the
            // notification is dropped.
            if (this.PropertyValueChanged != null)
            {
                this.PropertyValueChanged(s, e);
            }
        }


    }
}
