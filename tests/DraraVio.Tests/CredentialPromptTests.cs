using Xunit;

namespace DraraVio.Tests
{
    /// <summary>
    /// With no credentials in App.config or on the command line, the console start prompts for
    /// them (the credential dialog's stand-in reads standard input), logs in and sends the token.
    /// </summary>
    public class CredentialPromptTests : IClassFixture<StubService>
    {
        private readonly StubService service;

        public CredentialPromptTests(StubService service)
        {
            this.service = service;
        }

        [Fact]
        public void PromptedUserLogsInAndTheTokenIsSent()
        {
            var run = new ProgramRun(service.Url);
            string output = run.Run("-nowindow -ms3 -a PRJ", "demo\ndemo-heslo\n");

            Assert.Contains("Prosím prihláste sa:", output);
            Assert.Contains("Action 'PRJ' finished: Vytvoreny XML subor: 'doklady.xml'", output);
            Assert.Contains("Credentials - TOKEN mode", run.Log);
        }

        [Theory]
        [InlineData("demo\nwrong\n")]
        [InlineData("")]
        public void RefusedOrCancelledLoginFails(string input)
        {
            var run = new ProgramRun(service.Url);
            string output = run.Run("-nowindow -ms3 -a PRJ", input);

            Assert.Contains("Action 'PRJ' failed with an error: Invalid credentials.", output);
            Assert.Contains("Login failed with status code (Unauthorized) and return value:  {\"error\":\"Invalid user name or password.\"}", run.Log);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
