/*
 * Each frame writes the message for the first active event in a fixed order: fog, flood, party,
 * headphones, player deafness, then the Mr. Nasty Guy call. Only one message shows even when
 * several events are active, and the text is cleared when none is.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventText : MonoBehaviour
{
	private void Start()
	{
		this.text = base.GetComponent<Text>();
	}

	private void Update()
	{
		if (this.FogEvent.FogEventActive)
		{
			this.text.text = "Baldi's fog machine malfunctioned again! Ack! Hack!";
			return;
		}
		if (this.FloodEvent.FloodEventActive)
		{
			this.text.text = "Oh no! Looks like this schoolhouse got flooded. Be careful because it slows everything down.";
			return;
		}
		if (this.PartyEvent.PartyEventActive)
		{
			this.text.text = "There's a party going on in the Principal's office. Come and get your present before it's too late.";
			return;
		}
		if (this.HeadphonesEvent.HeadphonesEventActive)
		{
			this.text.text = "Baldi and Principal are now wearing Headphones. They can't hear you now.";
			return;
		}
		if (this.PlayerDeafEvent.PlayerDeafEventActive)
		{
			this.text.text = "Uh oh. You somehow lost your hearing, now you can't hear anything.";
			return;
		}
		if (this.CallingMrNastyGuyEvent.CallingMrNastyGuyEventActive)
		{
			this.text.text = "The Principal had called Mr. Nasty Guy to come and help him find Rule-Breakers. Watch out for him!";
			return;
		}
		// Clearing here removes the last message as soon as every event has ended.
		this.text.text = string.Empty;
	}

	private Text text;

	public FogEvent FogEvent;

	public FloodEvent FloodEvent;

	public PartyEvent PartyEvent;

	public HeadphonesEvent HeadphonesEvent;

	public PlayerDeafEvent PlayerDeafEvent;

	public CallingMrNastyGuyEvent CallingMrNastyGuyEvent;
}
