/*
 * Runs RouteTest's scenarios 1 to 5 as the console program would and compares the files they write
 * and, for some, the messages stored in routing.db. Pipe and Json are the expected pipe and brace
 * forms of the id-123 message, shared by several scenarios.
 */
using DorraNia.RoutingEngine.Concerete;
using HelloWorldRouting;
using Xunit;

namespace Routing.Tests
{
    /// <summary>
    /// The menu's scenarios, each run as Program runs it. Their Windows paths are file names here.
    /// </summary>
    public class ScenarioTests : WorkingDirectory
    {
        const string Pipe = "123|Hello World|Alex|Sam|Doe";
        const string Json = "{id=123, title=Hello World, Name=Alex, MiddleName=Sam, Surname=Doe}";

        [Fact]
        public void Scenario1StoresTheMessageAndWritesThePipeFormat()
        {
            new RouteTest().Test1();
            Assert.Equal(Pipe, Read(@"c:\tests\test1\transform1.txt"));
            // Storing the raw message is checked alongside the delivered file.
            Assert.Equal(new[] { "123,Hello World,Alex,Sam,Doe" }, StoredMessages());
        }

        [Fact]
        public void Scenario2IdentifiesBySource()
        {
            new RouteTest().Test2();
            Assert.Equal(Pipe, Read(@"c:\tests\test2\rule1_transform1.txt"));
        }

        [Fact]
        public void Scenario3DeliversTwoTransforms()
        {
            new RouteTest().Test3();
            Assert.Equal(Pipe, Read(@"c:\tests\test3\rule1_transform1.txt"));
            Assert.Equal(Json, Read(@"c:\tests\test3\rule1_transform2.txt"));
        }

        [Fact]
        public void Scenario4StoresTheMessageAndEndsInTheIdentificationError()
        {
            // The scenario's message matches no rule yet is still stored, so storage happens
            // before identification fails.
            Assert.Throws<DataIdentificationException>(() => new RouteTest().Test4());
            Assert.Equal(new[] { "@#$@#$@$@adada" }, StoredMessages());
        }

        [Fact]
        public void Scenario5RoutesBothMessagesOfTheBatch()
        {
            new RouteTest().Test5();
            Assert.Equal(Pipe, Read(@"c:\tests\test5\rule1_transform1.txt"));
            Assert.Equal(Json, Read(@"c:\tests\test5\rule1_transform2.txt"));
            // The batch's second message, id 234, goes through rule 2 into its own file, in the
            // brace form.
            Assert.Equal("{id=234, title=Hello World, Name=Alex, MiddleName=Sam, Surname=Doe}",
                Read(@"c:\tests\test5\rule2_transform1.txt"));
        }
    }
}
