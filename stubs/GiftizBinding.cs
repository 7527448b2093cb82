// Stand-in for the Giftiz rewards SDK binding, not the SDK itself: it counts the missions
// completed.
public class GiftizBinding {

	public static int MissionsCompleted;

	public static void missionComplete() {
		MissionsCompleted++;
	}
}
