// Stand-in for the product's update web service (the SOAP 1.1 service that the updater's
// BRADANEXWebService.ServiceSoapClient and DVMPro's DVMWebService.ServiceSoapClient talk to).
//
//   mono WebService.exe <port> <folder>
//
// Listens on http://127.0.0.1:<port>/ and answers, for any path but /files/ and /newest/, the SOAP
// operations the programs call, from what it finds in <folder>:
//
//   sw/<version>/<path>        software files for GetSWUpdateList (32-bit programs)
//   sw64/<version>/<path>      software files for GetSWUpdateList64 (64-bit programs)
//                              <version>/regist.txt (optional): paths, one a line, that the updater
//                              registers with regsvr32 (column regist); not listed itself
//   db/<version>/*.zip         database patches for GetDBUpdateListByFile
//   db/<version>/remark.txt    the text GetDBUpdateInfo shows for that version (date: the folder's)
//   dbfiles/<version>/<path>   block and image files for GetFileUpdateList
//   thumbnail/<path>           images for GetThumbNailImage
//   connect.log                InsertConnectLog appends a line here
//
// A version folder is named by its number; a number followed by "t" (e.g. "7t") is a test release,
// listed only when the caller asks in test mode. A list holds the files of the versions newer than the
// one asked about, each path once, at its newest version. The files are served over plain HTTP:
// /files/<path under folder> as they lie, /newest/<kind>/<released|test>/<path> from the newest
// version folder of that kind holding the path.
using System;
using System.Threading;

namespace WebService
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: WebService.exe <port> <folder>");
                return 1;
            }
            using (var service = new UpdateService(args[1], port))
            {
                service.Start();
                Console.WriteLine("Serving {0} at {1}", service.Folder, service.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
