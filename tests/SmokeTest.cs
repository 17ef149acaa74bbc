using Xunit;
public class SmokeTest { [Fact] public void Builds() { Assert.True(true); } }
