using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UtilityTests
{
	public UtilityTests()
	{
		EngineHost.Reset();
		new GameObject("KeyManager").AddComponent<KeyManager>()._DataKey = "test-key";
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
