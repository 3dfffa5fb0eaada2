// A plain stand-in for the ad network, not the network itself: it receives the ad messages that the
// screens send and reports each request. No ad is shown and nothing is granted: a locked level stays locked.
using System.Runtime.CompilerServices;
using UnityEngine;

public class Ads : MonoBehaviour {
	public void AdMessageBtn() { Request(); }
	public void AdsBtnClick() { Request(); }
	public void AdVideoLock() { Request(); }
	public void AdVideoLock_3() { Request(); }
	public void AdVideoLock_4() { Request(); }
	public void AdVideoLock_5() { Request(); }
	public void AdVideoLock_6() { Request(); }
	public void AdVideoLock_7() { Request(); }
	public void AdVideoLock_8() { Request(); }
	public void AdVideoLock_2N() { Request(); }
	public void AdVideoLock_3N() { Request(); }
	public void AdVideoLock_4N() { Request(); }
	public void AdVideoLock_5N() { Request(); }
	public void AdVideoLock_6N() { Request(); }
	public void AdVideoLock_7N() { Request(); }
	public void AdVideoLock_8N() { Request(); }

	void Request([CallerMemberName] string ad = null) { Engine.Print("ad: " + ad); }
}
