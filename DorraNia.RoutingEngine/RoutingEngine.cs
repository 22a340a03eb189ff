/*
 * Routes each packet in a fixed order: its content is stored to SQLite, the first rule whose
 * identifier accepts it is chosen, that rule's validator checks it, and each of the rule's
 * destinations transforms and delivers it. The current packet sits in a field the private steps
 * read, so one engine instance handles one packet at a time. The batch overload catches any
 * exception per packet and reports a success flag for each.
 */
using System;
using System.Collections.Generic;
using DorraNia.RoutingEngine.Concerete;
using DorraNia.RoutingEngine.Interface;
using DorraNia.RoutingEngine.Model;

namespace DorraNia.RoutingEngine
{
    public sealed class RoutingEngine
    {

        #region Constructor region
        public RoutingEngine(Ilogger Logger, IEnumerable<RoutingRule> Rules)
        {
            this.Rules = Rules;
            this.Logger = Logger;
        }
        #endregion Constructor region

        #region Private properties
        private DataPacket dataPacket { get; set; }
        private IEnumerable<RoutingRule> Rules { get; set; }
        private Ilogger Logger { get; set; }
        #endregion Private properties

        #region Private methods
        /// <summary>
        /// Identify the routing rule
        /// </summary>
        /// <returns></returns>
        RoutingRule IdentifyRule()
        {
            Logger?.WriteInformation("Identify rule");
            RoutingRule rule = null;
            foreach (var ruleSet in Rules)
            {
                // The engine's logger is pushed onto each identifier before use, replacing any
                // logger it had.
                ruleSet.IdentifierInstance.Logger = Logger;
                // Rules are tried in enumeration order and the first match wins, so when two rules
                // accept a packet only the earlier one runs.
                if (ruleSet.IdentifierInstance.Identify(dataPacket))
                {
                    Logger?.WriteInformation("");
                    Logger?.WriteAlert("Rule: " + ruleSet.RuleDescription);
                    rule = ruleSet;
                    break;                    
                }
            }
            // No match, including an empty rule list, throws, so the packet is neither validated
            // nor delivered, though it has already been stored.
            if (rule == null)
            {
                throw new DataIdentificationException("unable to identify rule");
            }
            return rule;
        }

        void VerifyData(RoutingRule rule)
        {
            Logger?.WriteInformation("Verify data");
            rule.ValidatorInstance.Logger = Logger;
            rule.ValidatorInstance.Validate(dataPacket);
        }

        void ExecuteRule(RoutingRule rule)
        {
            Logger?.WriteInformation("Executing rules");
            foreach (var destination in rule.Destinations)
            {
                destination.TransformerInstance.Logger = Logger;
                var transformedData = destination.TransformerInstance.Transform(dataPacket.Content);

                Logger?.WriteAlert("Persist data using " + destination.DeliveryMechanismInstance.GetType().ToString());
                destination.DeliveryMechanismInstance.Logger = Logger;
                // The Persist result is not checked; a false return does not stop later
                // destinations, though an exception does.
                destination.DeliveryMechanismInstance.Persist(transformedData);
                Logger?.WriteInformation("");
            }
        }

        void PersistData()
        {
            // A new writer per packet, holding the raw content before any transformation.
            var persist = new Concerete.PersistToSQL(dataPacket.Content);
            if (!persist.Persist())
            {
                throw new PersistException("Unable to persist message to storage.");
            }
        }

        #endregion Private methods

        #region Public methods
        public bool Route(DataPacket dataPacket)
        {
            if (dataPacket == null)
                throw new ArgumentNullException(nameof(dataPacket));
            
            Logger?.WriteInformation(".................................................................");
            // Must be set before the steps below, which read the packet from this field instead of
            // a parameter.
            this.dataPacket = dataPacket;

            //writes the data to SQL
            PersistData();

            //identify the rule to be executed
            var rule = IdentifyRule();

            //verifies that the incoming data is valid
            VerifyData(rule);

            //executes the routing rule
            ExecuteRule(rule);

            Logger?.WriteInformation("");
            // True whenever it returns; each failure is reported as an exception from one of the
            // steps.
            return true;
        }

        /// <summary>
        /// Routes a collection of messages
        /// </summary>
        /// <param name="messages"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<bool,DataPacket>> Route(IEnumerable<DataPacket> messages)
        {
            var rtnValue = new List<Tuple<bool, DataPacket>>();
            foreach (var message in messages)
            {
                var success = false;
                try
                {
                    success = Route(message);
                }
                catch (Exception ex)
                {
                    Logger?.WriteError("Skipping : " + ex.Message);
                    // The failure is logged and the batch goes on; a packet failing after storage
                    // stays in the database.
                    success = false;
                }
                rtnValue.Add(new Tuple<bool,DataPacket>(success, message));
            }
            return rtnValue;
        }
        #endregion Public methods
    }
}
