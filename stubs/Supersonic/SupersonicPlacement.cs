// Stand-in for the Supersonic ad SDK's placement: which placement a rewarded video ran in and what it
// rewards.
public class SupersonicPlacement
{
	public string placementName = "DefaultRewardedVideo";
	public int rewardAmount = 1;
}
