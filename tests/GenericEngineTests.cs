/*
 * Builds the generic engine from ExampleRules with two ConsoleTransfer instances whose Received
 * lists show where each message went. xUnit creates a new instance per test, so each test starts
 * with empty lists and a fresh engine. Covers the rule-2 path, the identification and validation
 * exceptions, and a transfer refusing to send.
 */
using System.Collections.Generic;
using RoutingEngine.Abstract;
using RoutingEngine.Concerete;
using RoutingExample;
using Xunit;

namespace Routing.Tests
{
    /// <summary>
    /// The generic engine (RoutingEngine) with the example's rules: comma messages to rule 1, pipe messages to rule 2.
    /// </summary>
    public class GenericEngineTests : WorkingDirectory
    {
        readonly ConsoleTransfer commaTransfer = new ConsoleTransfer("comma");
        readonly ConsoleTransfer pipeTransfer = new ConsoleTransfer("pipe");
        readonly RoutingEngine.RoutingEngine engine;

        public GenericEngineTests()
        {
            engine = new RoutingEngine.RoutingEngine(ExampleRules.Create(commaTransfer, pipeTransfer));
        }

        [Fact]
        public void AMessageOfTheSecondRuleIsStoredAndReachesOnlyItsTransfer()
        {
            // Only the pipe identifier matches, and the split gives three fields, so validation
            // passes; the transfer records "rule 2: " plus the fields joined by " / ", and the raw
            // message appears in routing.db.
            Assert.True(engine.RouteMessage("234|Hello World|Sam"));
            Assert.Empty(commaTransfer.Received);
            Assert.Equal(new[] { "rule 2: 234 / Hello World / Sam" }, pipeTransfer.Received);
            Assert.Equal(new[] { "234|Hello World|Sam" }, StoredMessages());
        }

        [Fact]
        public void AnUnidentifiedMessageRaisesTheIdentificationError()
        {
            // Neither comma nor pipe occurs, so both identifiers return null; the exception
            // carries the message in Data.
            var error = Assert.Throws<DataIdentificationException<string>>(() => engine.RouteMessage("Hello World"));
            Assert.Equal("Hello World", error.Data);
        }

        [Fact]
        public void AnInvalidMessageRaisesTheValidationErrorAndIsSentNowhere()
        {
            // The comma identifies rule 1, but the split gives two fields where three are
            // required.
            Assert.Throws<DataValidationException<string>>(() => engine.RouteMessage("123,Hello World"));
            Assert.Empty(commaTransfer.Received);
            Assert.Empty(pipeTransfer.Received);
        }

        [Fact]
        public void ATransferThatFailsToSendRaisesThePersistError()
        {
            // The comma rule's transfer is replaced by one that refuses, so a valid rule-1 message
            // must raise PersistException.
            var failing = new RoutingEngine.RoutingEngine(ExampleRules.Create(new RefusingTransfer(), pipeTransfer));
            Assert.Throws<PersistException<string>>(() => failing.RouteMessage("123,Hello World,Alex"));
        }

        class RefusingTransfer : DataTransfer
        {
            /// <summary>
            /// Returning false is how a transfer reports a failed send.
            /// </summary>
            public override bool Send(int dataIdentifier, IEnumerable<string> data) => false;
        }
    }
}
