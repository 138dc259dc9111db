/*
 * Asks DNS for the CNAME of a name and returns the first target it finds, without its trailing
 * dot. If there is no record, or the lookup throws, it logs the problem and returns the name it
 * was given.
 */
using Heijden.DNS;
using NLog;
using System;

namespace TrainNotifier
{
    public class ProxyNameFinder : IProxyNameFinder
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public string GetProxyName(string originalName)
        {
            string returnedName = originalName;

            try
            {
                Resolver resolver = new Resolver();
                Response response = resolver.Query(originalName, QType.CNAME);
                // An upper bound of 0 or more means there is at least one CNAME record.
                if (response.RecordsCNAME.GetUpperBound(0) >= 0)
                {
                    returnedName = response.RecordsCNAME[0].CNAME;
                    // Removes the root dot of a fully qualified name, so "host.example." becomes
                    // "host.example".
                    if (returnedName.Substring(returnedName.Length - 1, 1) == ".") returnedName = returnedName.Substring(0, returnedName.Length - 1);
                }
            }
            catch (Exception ex)
            {
                logger.WarnException("Problem resolving CNAME of proxy", ex);
            }

            return returnedName;
        }
    }
}
