/*
 * Plays randomly timed lightning strikes with sound, flash brightness and texture-offset frames.
 * Start caches the materials and sets every tint to black. Update then waits a random delay, plays
 * a random clip, places the strike near MainPosition and, through SetDistance, freezes the
 * animation at a random time. That frozen time sets the bolt's tint and how fast Strength rises
 * during the first 0.13 seconds, after which Strength decays. Strength drives the flash and
 * reflection tints and the point light.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {
	private Transform myTransform;
	public GameObject reflectionTop;
	public GameObject reflectionBottom;
	public GameObject flash;
	public  Light pointLight;
	public GameObject lightning;
	private Animation myAnimation;
	private float timeToNextStrike;
	private bool Animate;
	private Material[] myFlashMaterial;
	private Material[] myTopMaterial;
	private Material[] myBottomMaterial;
	private Material[] myLightningMaterial;
	private float Strength;
	private float Sequence;
	private float offsetx;
	private float offsety;
	private int Strike;
	public AudioClip[] sounds;
	void Start () {
		myTransform=transform;
		myAnimation=animation;
		myFlashMaterial=flash.renderer.materials;
		myTopMaterial=reflectionTop.renderer.materials;
		myBottomMaterial=reflectionBottom.renderer.materials;
		myLightningMaterial=lightning.renderer.materials;
		// The integer overload of Random.Range excludes its maximum, so the delay is a whole 0 to
		// 4 seconds.
		timeToNextStrike=Random.Range(0,5);
		myFlashMaterial[0].SetColor("_TintColor",new Color(0,0,0,1));
		myTopMaterial[0].SetColor("_TintColor",new Color(0,0,0,1));
		myBottomMaterial[0].SetColor("_TintColor",new Color(0,0,0,1));
		myLightningMaterial[0].SetColor("_TintColor",new Color(0,0,0,1));
		pointLight.intensity=0;
	}
		
	void Update () {
		if(timeToNextStrike>0){
			timeToNextStrike-=Time.deltaTime;
		}else if(!Animate){
			// The integer overload excludes sounds.Length, so the index stays within the array.
			audio.clip=sounds[Mathf.RoundToInt(Random.Range(0,sounds.Length))];
			audio.Play();
			Animate=true;
			Sequence=0;
			Strength=0;
			myTransform.position=new Vector3(MainPosition.myTransform.position.x+Random.Range(-60,60),0,64);
			SetDistance();	
			myLightningMaterial[0].SetColor("_TintColor",new Color(myAnimation["Take 001"].time+0.2f,myAnimation["Take 001"].time+0.2f,myAnimation["Take 001"].time+0.2f,1));
			// Gives 1, 2 or 3, one for each frame sequence below.
			Strike=Random.Range(1,4);
		}
		if(Animate){
			Sequence+=Time.deltaTime;
			if(Sequence>0.13f){
				// After 0.13 seconds, Strength falls by deltaTime times Strength squared plus
				// 0.005 per frame; at Strength 1 and 60 fps that is about 0.0167 + 0.005, or
				// 0.022.
				Strength-=Time.deltaTime*Strength*Strength+0.005f;
			}else{
				// Before that, Strength climbs at (frozen time × 10 + 3.666) per second, so a
				// frozen time of 0.2 climbs at 5.666 per second.
				Strength+=Time.deltaTime*(myAnimation["Take 001"].time*10+3.666f);
			}
			myFlashMaterial[0].SetColor("_TintColor",new Color(Strength*0.7f,Strength*0.7f,Strength*0.7f,1));
			myTopMaterial[0].SetColor("_TintColor",new Color(Strength*0.7f,Strength*0.7f,Strength*0.7f,1));
			myBottomMaterial[0].SetColor("_TintColor",new Color(Strength*0.7f,Strength*0.7f,Strength*0.7f,1));			
			pointLight.intensity=Strength*13.333f;
			// Between 0.05 and 0.13 seconds, 2 draws out of 50 (0 or 1 from 0 to 49) switch to
			// another sequence mid-strike.
			if(Sequence<0.13f & Sequence>0.05 & Random.Range(0,50)<=1){
				Strike=Random.Range(1,4);
			}
			if(Strike==1){
				if(Sequence<0.0333f){
					offsetx=0;
					offsety=0.75f;
				}else if(Sequence<0.05f){
					offsetx=0.25f;
					offsety=0.75f;
				}else if(Sequence<0.0667f){
					offsetx=0.50f;
					offsety=0.75f;	
				}else if(Sequence<0.13f){
					offsetx=0.75f;
					offsety=0.75f;	
					// With a 2 in 25 chance per frame, Sequence is stepped back 0.0333 seconds and
					// Strength is lowered by one frame's worth of its rise, so the held frame
					// flickers longer.
					if(Random.Range(0,25)<=1){
						Sequence-=0.03333f;
						Strength-=(myAnimation["Take 001"].time*10+3.666f) *0.03f;	
					}
				}else if(Sequence<0.19f){
					offsetx=0;
					offsety=0.50f;	
				}else{
					offsetx=0.75f;
					offsety=0;		
				}
			} else if(Strike==2){
				if(Sequence<0.0333f){
					offsetx=0.25f;
					offsety=0.50f;		
				}else if(Sequence<0.05f){
					offsetx=0.50f;
					offsety=0.50f;	
				}else if(Sequence<0.0667f){
					offsetx=0.75f;
					offsety=0.50f;
				}else if(Sequence<0.13f){
					offsetx=0;
					offsety=0.25f;
					if(Random.Range(0,25)<=1){
						Sequence-=0.03333f;
						Strength-=(myAnimation["Take 001"].time*10+3.666f) *0.03f;	
					}	
				}else if(Sequence<0.19f){
					offsetx=0.25f;
					offsety=0.25f;
				}else{
					offsetx=0.75f;
					offsety=0;
				}
			} else if(Strike==3){
				if(Sequence<0.0333f){
					offsetx=0.50f;
					offsety=0.25f;
				}else if(Sequence<0.05f){
					offsetx=0.75f;
					offsety=0.25f;
				}else if(Sequence<0.0667f){
					offsetx=0;
					offsety=0;
				}else if(Sequence<0.13f){
					offsetx=0.25f;
					offsety=0;
					if(Random.Range(0,25)<=1){
						Sequence-=0.03333f;
						Strength-=(myAnimation["Take 001"].time*10+3.666f) *0.03f;	
					}
				}else if(Sequence<0.19f){
					offsetx=0.50f;
					offsety=0;
				}else{
					offsetx=0.75f;
					offsety=0;
				}
			}
			// The strike ends only once Strength is negative and Sequence is past 0.1167 seconds;
			// a new delay is drawn, and the offset returns to the (0.75, 0) frame.
			if(Strength<0 & Sequence>0.1167f){
				Animate=false;
				timeToNextStrike=Random.Range(0,5);
				offsetx=0.75f;
				offsety=0;
			}
			myLightningMaterial[0].SetTextureOffset("_MainTex",new Vector2(offsetx,offsety));
		}
	}
	void SetDistance(){				
		// Speed 0 holds the animation at this random time, which Update reads as the strike's
		// strength factor.
		myAnimation["Take 001"].time=Random.Range(0f,0.333f);		
		myAnimation["Take 001"].speed=0;
		myAnimation.Play("Take 001");
	}
}
