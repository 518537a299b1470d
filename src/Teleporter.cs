/*
 * Shows two teleport pads, joined by a scrolling line, while both pads are within 12 units of the
 * main position on x, and moves the player to the other pad when one pad reports a trigger. Start
 * caches the pad components, finds the ship and builds a hidden LineRenderer on pad A. Update
 * turns the effects on and off through isOn. The teleported flag allows one jump per visit and is
 * cleared only when the pads leave the window.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {

	public Triggered teleportA;
	public Triggered teleportB;
	
	private Transform player;
	private Transform teleportATransform;
	private Transform teleportBTransform;
	private MeshRenderer teleportAMeshRenderer;
	private MeshRenderer teleportBMeshRenderer;
	public ParticleSystem burstA;
	public ParticleSystem burstB;
	private ParticleSystem teleportApsys;
	private ParticleSystem teleportBpsys;
	private bool isOn;
	private bool teleported;
	private AudioSource myAudio;

	private Material lineMat;
	private float offsetx;
	private LineRenderer lineRender;

	void Start (){
		myAudio = audio;	
		teleportAMeshRenderer = teleportA.GetComponent<MeshRenderer>();
		teleportBMeshRenderer = teleportB.GetComponent<MeshRenderer>();
		teleportApsys = teleportA.particleSystem;
		teleportBpsys = teleportB.particleSystem;
		teleportATransform = teleportA.transform;
		teleportBTransform = teleportB.transform;
		if(GameObject.Find("!PlayerShip")){
			player = GameObject.Find("!PlayerShip").transform;
		}
		teleportATransform.gameObject.AddComponent<LineRenderer>();
		// The line's two endpoints sit 0.13 below each pad and are set only once, here in Start.
		teleportATransform.GetComponent<LineRenderer>().SetPosition(0, new Vector3(teleportATransform.position.x , teleportATransform.position.y-.13f, teleportATransform.position.z));
		teleportATransform.GetComponent<LineRenderer>().SetPosition(1, new Vector3(teleportBTransform.position.x , teleportBTransform.position.y-.13f, teleportBTransform.position.z));
		teleportATransform.GetComponent<LineRenderer>().SetWidth(0.04f, 0.04f);
		// The line borrows pad A's particle material, and lineMat keeps it so Update can scroll
		// it.
		teleportATransform.GetComponent<LineRenderer>().material = teleportAMeshRenderer.gameObject.GetComponent<ParticleSystemRenderer>().material;
		lineMat = teleportATransform.GetComponent<LineRenderer>().material;
		lineRender = teleportATransform.GetComponent<LineRenderer>();
		lineRender.enabled = false;
	}
	
	void Update () {
		offsetx += Time.deltaTime * 4;
		lineMat.SetTextureOffset("_MainTex", new Vector2(offsetx, 0));
		// Non-short-circuit & evaluates every comparison. With the main position at 100, pads at
		// 95 and 110 qualify, but a pad at 113 does not.
		if(teleportBTransform.position.x < MainPosition.myTransform.position.x + 12 & teleportATransform.position.x < MainPosition.myTransform.position.x + 12 & 
		   teleportBTransform.position.x > MainPosition.myTransform.position.x -12 & teleportATransform.position.x > MainPosition.myTransform.position.x -12){
			if(teleported == false){
				if(isOn == false){
					isOn = true;
					burstA.Play();
					burstB.Play();
					teleportAMeshRenderer.enabled = true;
					teleportBMeshRenderer.enabled = true;
					lineRender.enabled  = true;
					teleportApsys.Play();
					teleportBpsys.Play();
				}
				// If both pads report a trigger in the same frame, B's check runs last, so the
				// player ends up at pad A.
				if(teleportA.triggered== true){
					player.position = teleportBTransform.position;
					teleported = true;
					myAudio.Play();
				}
				if(teleportB.triggered== true){
					player.position = teleportATransform.position;
					teleported = true;
					myAudio.Play();
				}
			}else{
				if(isOn == true){
					isOn = false;
					burstA.Play();
					burstB.Play();
					teleportAMeshRenderer.enabled = false;
					teleportBMeshRenderer.enabled = false;
					lineRender.enabled = false;
					teleportApsys.Stop();
					teleportBpsys.Stop();	
				}
			}
		}else{
			// Leaving the window after being on clears teleported, so the pair works again on a
			// later visit.
			if(isOn == true){
				teleported = false;
				isOn = false;
				burstA.Play();
				burstB.Play();
				teleportAMeshRenderer.enabled = false;
				teleportBMeshRenderer.enabled = false;
				lineRender.enabled = false;
				teleportApsys.Stop();
				teleportBpsys.Stop();	
			}
			// Trigger flags reset only when both pads are beyond the same side of the window.
			if(teleportBTransform.position.x < MainPosition.myTransform.position.x - 12 & teleportATransform.position.x < MainPosition.myTransform.position.x - 12 |
			   teleportBTransform.position.x > MainPosition.myTransform.position.x + 12 & teleportATransform.position.x > MainPosition.myTransform.position.x + 12 ){
				teleported = false;
				isOn = false;
				teleportAMeshRenderer.enabled = false;
				teleportBMeshRenderer.enabled = false;
				lineRender.enabled = false;
				teleportApsys.Stop();
				teleportBpsys.Stop();
				teleportA.triggered = false;
				teleportB.triggered = false;
			}
		}
	}
}
