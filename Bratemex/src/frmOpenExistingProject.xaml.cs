/*
 * Shows fixed sample data in two grids when the window loads: five projects and five line items
 * are built in memory, and each list is assigned as the DataContext of its grid. Nothing is read
 * from or written to storage. The two nested classes are plain value holders, and data binding can
 * reach only their public properties because the backing fields are private.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmOpenExistingProject.xaml
    /// </summary>
    public partial class frmOpenExistingProject : Window
    {
        /// <summary>
        /// One row of the project grid. Every value, dates included, is kept as a string, so it is
        /// shown exactly as passed in and is never parsed or validated.
        /// </summary>
        private class ProjectInfo
        {
            private String projectsName;

            public String ProjectsName
            {
                get { return projectsName; }
                set { projectsName = value; }
            }
            private String customerName;

            public String CustomerName
            {
                get { return customerName; }
                set { customerName = value; }
            }
            private String quotationNo;

            public String QuotationNo
            {
                get { return quotationNo; }
                set { quotationNo = value; }
            }

            private String quotationDate;

            public String QuotationDate
            {
                get { return quotationDate; }
                set { quotationDate = value; }
            }
            private String bidClosingDate;

            public String BidClosingDate
            {
                get { return bidClosingDate; }
                set { bidClosingDate = value; }
            }

            /// <summary>
            /// Arguments are positional: name, customer, quotation number, quotation date, bid
            /// closing date. Because all five are strings, swapping two still compiles and simply
            /// stores the values under the wrong properties.
            /// </summary>
            public ProjectInfo(String P, String C, String Q,String Q1,String B)
            {
                projectsName = P;
                customerName = C;
                quotationNo = Q;
                quotationDate = Q1;
                bidClosingDate = B;
            }

        }
        /// <summary>
        /// One row of the line-item grid, built like ProjectInfo: five string properties with no
        /// conversion, so prices and quantities stay text.
        /// </summary>
        private class LineItemInfo
        {
            private String quoteNo;

            public String QuoteNo
            {
                get { return quoteNo; }
                set { quoteNo = value; }
            }
            private String valveModel;

            public String ValveModel
            {
                get { return valveModel; }
                set { valveModel = value; }
            }
            private String unitPrice;

            public String UnitPrice
            {
                get { return unitPrice; }
                set { unitPrice = value; }
            }

            private String netPrice;

            public String NetPrice
            {
                get { return netPrice; }
                set { netPrice = value; }
            }
            private String totalQuantity;

            public String TotalQuantity
            {
                get { return totalQuantity; }
                set { totalQuantity = value; }
            }

            /// <summary>
            /// The positional order is quote number, valve model, unit price, net price, total
            /// quantity, matching the property order above.
            /// </summary>
            public LineItemInfo(String Q, String V, String U, String N,String T)
            {
                quoteNo = Q;
                valveModel = V;
                unitPrice = U;
                netPrice = N;
                totalQuantity = T;
            }

        }
        /// <summary>
        /// Both lists live as long as the window and start empty. fnFillControl only appends, so
        /// running it a second time would add another five rows to each list.
        /// </summary>
        private List<ProjectInfo> lstProjectDetails = new List<ProjectInfo>();
        private List<LineItemInfo> lstLineItemDetails = new List<LineItemInfo>();
        public frmOpenExistingProject()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filling runs on Loaded, after InitializeComponent in the constructor has created
        /// gridProjectList and gridLineItemList, so both grid fields are set by then.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            fnFillControl();

        }
        private void fnFillControl()
        {
            lstProjectDetails.Add(new ProjectInfo("Backpressure Valves      ", "Zukos   ", "QN2548    ", "2-Jan-2013    ", "5-May-2013    "));
            lstProjectDetails.Add(new ProjectInfo("ESI of TN   ", "Arnold  ", "QN2549", "8-Mar-2013", "8-Jun-2013"));
            lstProjectDetails.Add(new ProjectInfo("Backpressure Valves1  ", "Mansoon  ", "QN2540", "12-Feb-2013", "3-May-2013"));
            lstProjectDetails.Add(new ProjectInfo("Main Steam Valve  ", "Kizashi   ", "QN2541", "23-Jan-2013", "5-Jul-2013"));
            lstProjectDetails.Add(new ProjectInfo("Italiano  ", "Astonal", "QN2542", "2-Apr-2013", "15-Jun-2013"));
            // The grid receives the List itself. List<T> raises no collection-change
            // notifications, so rows added after this assignment would not appear unless the
            // context is reset or the view refreshed.
            gridProjectList.DataContext = lstProjectDetails;

            lstLineItemDetails.Add(new LineItemInfo("AD201Z", "Blank spring plate", "Threaded", "DIN", "1"));
            lstLineItemDetails.Add(new LineItemInfo("AD203Z", "Float ball Ø 130", "Flanged", "NPT", "1"));
            lstLineItemDetails.Add(new LineItemInfo("AD203Z", "Lower housing", "Clamped", "DIN", "2"));
            lstLineItemDetails.Add(new LineItemInfo("AD204Z", "Spring plate", "Threaded", "JIS", "3"));
            lstLineItemDetails.Add(new LineItemInfo("AD205Z", "Body PN 16 DN 25", "Flanged", "NPT", "1"));
            gridLineItemList.DataContext = lstLineItemDetails;
        }

        private void gridProjectList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
