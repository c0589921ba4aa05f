/*
 * Pairs a country's name with an image string, both settable through properties; one constructor
 * fills both, the other only the image.
 */
namespace Bratemex
{
    class CountryDetails
    {
        private string sCountryName;

        public string SCountryName
        {
            get { return sCountryName; }
            set { sCountryName = value; }
        }
        private string imgCountry;
        

        public string ImgCountry
        {
            get { return imgCountry; }
            set { imgCountry = value; }
        }
        public CountryDetails(string CountryName, string Image)
        {
            sCountryName = CountryName;
            imgCountry = Image;
           
        }

        /// <summary>
        /// The name field keeps its default of null here, so readers of SCountryName must allow for
        /// a missing name.
        /// </summary>
        public CountryDetails(string Image)
        {
            imgCountry = Image;
        }
    }
}
