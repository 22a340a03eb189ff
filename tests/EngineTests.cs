/*
 * Builds a one-rule engine from the console program's message-1 identifier, validator, pipe
 * transformer and file writer, then checks a packet failing validation, a batch with one failing
 * packet, and identification by content. "out.txt" is relative to the per-test working directory,
 * so each test starts without it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorraNia.RoutingEngine.Abstract;
using DorraNia.RoutingEngine.Concerete;
using DorraNia.RoutingEngine.Model;
using DorraNia.RoutingEngine.Persisters;
using HelloWorldRouting;
using HelloWorldRouting.MyRoutingClasses.Message1;
using Xunit;

namespace Routing.Tests
{
    /// <summary>
    /// The DorraNia engine's rules and error paths, with the console program's own classes.
    /// </summary>
    public class EngineTests : WorkingDirectory
    {
        /// <summary>
        /// Each call builds a fresh engine with one rule and one destination; only the identifier
        /// differs between tests.
        /// </summary>
        static DorraNia.RoutingEngine.RoutingEngine Engine(DataPacketIdentifier identifier)
        {
            var rule = new RoutingRule { IdentifierInstance = identifier, ValidatorInstance = new ValidateMessage1() };
            rule.Destinations.Add(new RoutingDestination
            {
                TransformerInstance = new TransformMessage1ToPipeFormat(),
                DeliveryMechanismInstance = new WriteFileToDisk("out.txt")
            });
            return new DorraNia.RoutingEngine.RoutingEngine(new RouteTest(), new List<RoutingRule> { rule });
        }

        [Fact]
        public void AnInvalidPacketIsDeliveredNowhere()
        {
            var packet = new DataPacket { Content = "123,Hello World" };
            // The two-field packet fails validation, so the exception must surface before the
            // destination writes anything.
            Assert.Throws<DataValidationException>(() => Engine(new IdentifyMessage1RuleByContent("123")).Route(packet));
            Assert.False(File.Exists("out.txt"));
        }

        [Fact]
        public void ABatchGoesOnPastAFailingPacket()
        {
            var packets = new[] { new DataPacket { Content = "123,Hello" }, new DataPacket { Content = "123,a,b,c,d" } };
            var results = Engine(new IdentifyMessage1RuleByContent("123")).Route(packets).ToList();
            // One result per packet, in order, with Item1 as the outcome: the two-field packet
            // gives false, the five-field one true, instead of the batch stopping at the first
            // failure.
            Assert.Equal(new[] { false, true }, results.Select(r => r.Item1));
            // Only the second packet reaches the file, its commas turned into pipes.
            Assert.Equal("123|a|b|c|d", Read("out.txt"));
        }

        [Fact]
        public void AContentTargetMatchesWhateverItsCase()
        {
            // The target text occurs in the content, so the rule identifies it and all five fields
            // reach the file in pipe form.
            Engine(new IdentifyMessage1RuleByContent("Hello World")).Route(new DataPacket { Content = "123,Hello World,Alex,Sam,Doe" });
            Assert.Equal("123|Hello World|Alex|Sam|Doe", Read("out.txt"));
        }
    }
}
