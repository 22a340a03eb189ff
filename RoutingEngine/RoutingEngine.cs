/*
 * Routes each string message through storage, identification and validation, then transforms and
 * sends it for every destination of the matched rule. The current message sits in dataPacket,
 * which every step reads. The constructor indexes rules and validators by id. Failures surface as
 * exceptions, so RouteMessage returns true only when every step succeeds.
 */
using RoutingEngine.Abstract;
using RoutingEngine.Concerete;
using RoutingEngine.Model;
using System.Collections.Generic;

namespace RoutingEngine
{
    public class RoutingEngine
    {
        public RoutingEngine(IEnumerable<RoutingRule> Rules)
        {
            this.Rules = Rules;

            foreach(var rule in Rules)
            {
                // Dictionary.Add throws ArgumentException on a duplicate Id, so rule ids must be
                // unique.
                indexedRules.Add(rule.Id, rule);
                identifiers.Add(rule.identifier);
                validators.Add(rule.Id, rule.validator);
            }
        }

        string dataPacket { get; set; }
        IEnumerable<RoutingRule> Rules { get; set; }
        Dictionary<int, RoutingRule> indexedRules { get; set; } = new Dictionary<int, RoutingRule>();
        List<DataIdentifier<string>> identifiers { get; set; } = new List<DataIdentifier<string>>();
        Dictionary<int, DataValidator<string>> validators { get; set; } = new Dictionary<int, DataValidator<string>>();

        public bool RouteMessage(string data)
        {
            // Later steps read dataPacket, so it is set first; persisting before identification
            // means messages that fail later are still persisted.
            dataPacket = data;
            PersistData();
            var id = IdentifyData();
            VerifyData(id.Value);
            // The lookup uses the id the identifier returned, which must equal some rule's Id or
            // the lookup throws.
            ExecuteRule(indexedRules[id.Value]);

            return true;
        }
      
        int? IdentifyData()
        {
            int? dataId = default(int?);
            // Rules are tried in their given order, and the first non-null id wins even if later
            // rules would also match.
            foreach (RoutingRule rule in Rules)
            {
                dataId = rule.identifier.Identify(dataPacket);
                if (dataId != null)
                    break;
            }

            if(dataId==null)
                throw new DataIdentificationException<string>(dataPacket, "Unidentified data packet");

            return dataId;
        }

        void VerifyData(int id)
        {
            validators[id].Validate(dataPacket);
        }

        void ExecuteRule(RoutingRule rule)
        {
            foreach(var dest in rule.destinations)
            {
                var res = dest.Transformer.Transform(dataPacket);
                if (!dest.Transfer.Send(rule.Id, res))
                    throw new PersistException<string>(dataPacket, "Unable to send data to destination.");
            }
        }

        void PersistData()
        {
            var persistor = new PersistToSQL(dataPacket.ToString());
            if(!persistor.Persist())
                throw new PersistException<string>(dataPacket, "Unable to persist data to storage.");
        }
    }
}
