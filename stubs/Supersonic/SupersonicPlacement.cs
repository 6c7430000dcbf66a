// Stand-in for the Supersonic ad SDK's placement, which the rewarded-video handler only receives.
public class SupersonicPlacement
{
}
