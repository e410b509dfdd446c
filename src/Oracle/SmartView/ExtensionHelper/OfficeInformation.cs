using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using System;
using Application = Microsoft.Office.Interop.Excel.Application;
using Version = System.Version;

namespace Oracle.SmartView.ExtensionHelper
{
    public class OfficeInformation
    {
        private static readonly Version NoVersion = new Version(0, 0, 0, 0);

        //Office application object returned by the connection office instance
        private object officeApplication;

        //To provide  -officeApplication
        private readonly SVConnOffice svConnOffice = new SVConnOffice();

        //To provide Application type
        private OfficeApplications officeApplicationType = OfficeApplications.None;

        //Stores version of office application
        private Version officeApplicationVersion = NoVersion;

        public object OfficeApplication => officeApplication;

        public OfficeApplications OfficeApplicationType
        {
            get
            {
                // The application object is fetched again on every read, but the type is only
                // worked out while it is still None, so the first non-null result decides it for
                // the life of this instance.
                officeApplication = svConnOffice.GetOfficeApplication();
                if (OfficeApplication != null && officeApplicationType == OfficeApplications.None)
                {
                    if (OfficeApplication is Application)
                    {
                        officeApplicationType = OfficeApplications.Excel;
                    }
                    else
                    {
                        officeApplicationType = OfficeApplications.Other;
                    }
                }

                return officeApplicationType;
            }
        }

        public Version OfficeVersion
        {
            get
            {
                // The version is read once and cached; until an application object exists, every
                // call returns NoVersion. Reading the type first fetches the application object.
                if (officeApplicationVersion == NoVersion && OfficeApplicationType != OfficeApplications.None && OfficeApplication != null)
                {
                    switch (OfficeApplicationType)
                    {
                        case OfficeApplications.Excel:
                            // Only an Excel application has its version read; for any other type
                            // the value stays NoVersion and this block runs again on the next
                            // call.
                            officeApplicationVersion = new Version(((Application)OfficeApplication).Version);

                            break;
                    }
                }

                return officeApplicationVersion;
            }
        }
    }
}
