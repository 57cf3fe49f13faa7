/*
 * Report tab model that copies the DX device's tree and report text from the viewer once, at
 * construction. Setting SearchPattern runs the viewer's search over that copied tree.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GLview;

namespace openglex.DX
{
    public class ReportTab : INotifyPropertyChanged
    {
        #region Fields
        private string _SearchPattern;
        #endregion

        #region Ctor
        public ReportTab(Viewer viewer)
        {
            // With a null viewer, the viewer field, myTree and myValue all keep their default
            // values.
            if (viewer == null)
                return;

            try
            {
                this.viewer = viewer;
                // When GetDXDevice returns null, myTree and myValue become null. Any exception
                // thrown here is written to the console, and the tab keeps whatever was assigned
                // before the throw.
                myTree = viewer.GetDXDevice()?.myTree;
                myValue = viewer.GetDXDevice()?.myReport;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private readonly Viewer viewer;

        public ObservableCollection<gvTreeViewItem> myTree { get; set; }
        public string myValue { get; set; }

        
        #endregion region
    
        #region Methods
        public string SearchPattern
        {
            get
            {
                return _SearchPattern;
            }
            set
            {
                // An unchanged value returns early, so assigning the same pattern again doesn't
                // re-run the search.
                if(_SearchPattern == value)
                    return;

                _SearchPattern = value;
                viewer.SearchPattern(myTree, value);
            }
        }
        #endregion region

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
