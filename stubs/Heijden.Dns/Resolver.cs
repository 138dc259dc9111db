// Stand-in for the Heijden.DNS resolver (not served here): the members TrainNotifier calls,
// handing each look-up on to the DnsClient package.
using System.Linq;
using DnsClient;

namespace Heijden.DNS
{
    public enum QType
    {
        CNAME = 5
    }

    public class RecordCNAME
    {
        public string CNAME { get; set; }
    }

    public class Response
    {
        public RecordCNAME[] RecordsCNAME { get; set; }
    }

    public class Resolver
    {
        private readonly LookupClient client = new LookupClient();

        public Response Query(string name, QType qtype)
        {
            IDnsQueryResponse answer = client.Query(name, (QueryType)qtype);
            return new Response
            {
                RecordsCNAME = answer.Answers.CnameRecords()
                    .Select(record => new RecordCNAME { CNAME = record.CanonicalName.Value })
                    .ToArray()
            };
        }
    }
}
