using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UtilityTests
{
	public UtilityTests()
	{
		World.Fresh();
	}

	[Fact]
	public void EncryptedValueReadsBackAsWritten()
	{
		var value = new MEncription.EnInt();
		value.Self = 1234;
		Assert.Equal(1234, value.Self);
		Assert.Equal("1234", value.ToString());
	}
}
