/*
 * Shows a window whose grid lists customer records. After the window loads, the Loaded handler
 * calls fnFillControl, which appends two hard-coded CustomerInfo entries to a shared list and
 * hands that list to the grid as its DataContext. CustomerInfo holds six string properties for the
 * grid's bindings to read.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Bratemex
{
    /// <summary>
    /// Interaction logic for frmNewCutomer.xaml
    /// </summary>
    public partial class frmNewCutomer : Window
    {
        /// <summary>
        /// A plain List raises no change notifications, so records added after binding stay hidden
        /// from the grid until DataContext is assigned again.
        /// </summary>
        private List<CustomerInfo> lstCustomerInfo = new List<CustomerInfo>();
        
        public frmNewCutomer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each raise of Loaded calls fnFillControl, which appends two more entries, so the list
        /// grows by two every time.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            fnFillControl();
        }

        private void fnFillControl()
        {
            lstCustomerInfo.Add(new CustomerInfo("Customer One  ", "customer.one@example.com  ", "6582456  ", "258648  ", "First Street", "German  "));
            lstCustomerInfo.Add(new CustomerInfo("Customer Two  ", "customer.two@example.com  ", "475482  ", "157822  ", "Second Street", "German  "));

            // The grid's own bindings decide how its rows read the list through DataContext.
            gridCustomerList.DataContext = lstCustomerInfo;
        }


        /// <summary>
        /// Property changes raise no notifications, so the grid only shows values present when it
        /// reads them.
        /// </summary>
        class CustomerInfo
        {
            private string customerName;
            public string CustomerName
            {
                get { return customerName; }
                set { customerName = value; }
            }

            private string email;
            public string Email
            {
                get { return email; }
                set { email = value; }
            }

            private string phoneNumber;
            public string PhoneNumber
            {
                get { return phoneNumber; }
                set { phoneNumber = value; }
            }

            private string faxNumber;
            public string FaxNumber
            {
                get { return faxNumber; }
                set { faxNumber = value; }
            }

            private string address;
            public string Address
            {
                get { return address; }
                set { address = value; }
            }

            private string country;
            public string Country
            {
                get { return country; }
                set { country = value; }
            }

            /// <summary>
            /// Arguments are stored unchanged, trailing spaces included, in the order name, email,
            /// phone, fax, address, country.
            /// </summary>
            public CustomerInfo(string c, string e, string p, string f, string a, string cntry)
            {
                this.customerName = c;
                this.email = e;
                this.phoneNumber = p;
                this.faxNumber = f;
                this.address = a;
                this.country = cntry;
            }
        }
    }
}
