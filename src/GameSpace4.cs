/*
 * Keeps ground tiles and spawned objects arranged around the player. A 3x3 grid of tiles is
 * re-centred under the player, and clones of template objects are scattered over the rectangle
 * x1..x2 by z1..z2, then destroyed once they fall behind it. Start picks spawn counts from Global
 * settings or the measured frame rate, lays out the tiles and fills the first rectangle. When the
 * player nears an edge, Update hands the newly exposed strips to InitiateObj, which stores them in
 * two slots, culls clones left behind and shifts the rectangle by the player's displacement. About
 * half a second later the stored strips are filled; templates carry the tags enemy_par and
 * dec_par, and clones are retagged Enemy and decor so each tag search finds only one of the two
 * sets.
 */
using UnityEngine;
using System;

public class GameSpace4 : MonoBehaviour {
	/// <summary>
	/// Bounds of the populated rectangle. Start sets x2 to -x1 and z1, z2 to the same pair, giving
	/// -400..400 on both axes.
	/// </summary>
	private float x1 = -400f;
	private float x2;
	private float x0;
	private float z0;
	private float dx;
	private float dz;
	/// <summary>
	/// Divisor applied to spawn counts and to the chance denominator when startset is true.
	/// </summary>
	private int progr = 5; 
	/// <summary>
	/// Spawn count per enemy template (k) and per decoration template (s). Start may overwrite
	/// both.
	/// </summary>
	private int k = 2;
	private int s = 2;
	private float radius;
	/// <summary>
	/// Half the rectangle's width (400 after Start). The window 2*x11 wide is used both for culling
	/// and for the spawn chance in StandObject.
	/// </summary>
	private float x11;
	private float z1;
	private float z2;
	private float koef_empt;
	/// <summary>
	/// Tile spacing used by Set to place the eight neighbouring tiles.
	/// </summary>
	private float width = 300f;
	private string curr_plane = "Plane";
	private float inty;
	private float TerrY;
	private float xp0;
	private float zp0;
	private float prev_x1;
	private float prev_z1;
	private float prev_x2;
	private float prev_z2;
	/// <summary>
	/// Scratch array reused for every tag search in Update and Normalize.
	/// </summary>
	GameObject[] Monster;
	private bool startset;
	private bool t1;
	private float h;
	private int set;
	/// <summary>
	/// Time of the last edge crossing; zero means no deferred spawn is pending.
	/// </summary>
	private float ltime = 0f;
	/// <summary>
	/// Two stored rectangles plus their spawn mode. A slot counts as empty when its x1 field is
	/// zero.
	/// </summary>
	private float t1x1 = 0f;
	private float t1x2;
	private float t1z1;
	private float t1z2;
	private float t1num;
	private float t2x1 = 0f;
	private float t2x2;
	private float t2z1;
	private float t2z2;
	private float t2num;
	/// <summary>
	/// Holds the live rectangle while a stored one is being filled, so it can be put back
	/// afterwards.
	/// </summary>
	private float t3x1;
	private float t3x2;
	private float t3z1;
	private float t3z2;
	
	/// <summary>
	/// Reads the centre tile "Plane" and, only when num is 1, places Plane2..Plane9 in a ring one
	/// width away. With the centre at (0,h,0), Plane3 goes to (300,h,300).
	/// </summary>
	void Set(int num) {
		h = GameObject.Find("Plane").transform.position.y;
		xp0 = GameObject.Find("Plane").transform.position.x; //these coordinates correspond to the central tile
		zp0 = GameObject.Find("Plane").transform.position.z;
		if (num == 1) {	//the following correspond to the adjacent titles, so we can see something when we look around
			GameObject.Find("Plane2").transform.position = new Vector3(xp0 + width, h, zp0);
			GameObject.Find("Plane3").transform.position = new Vector3(xp0 + width, h, zp0 + width);
			GameObject.Find("Plane4").transform.position = new Vector3(xp0, h, zp0 + width);
			GameObject.Find("Plane5").transform.position = new Vector3(xp0 - width, h, zp0 + width);
			GameObject.Find("Plane6").transform.position = new Vector3(xp0 - width, h, zp0);
			GameObject.Find("Plane7").transform.position = new Vector3(xp0 - width, h, zp0 - width);
			GameObject.Find("Plane8").transform.position = new Vector3(xp0, h, zp0 - width);
			GameObject.Find("Plane9").transform.position = new Vector3(xp0 + width, h, zp0 - width);
			set = num;
		}
	}
	// Use this for initialization
	void Start () {
		int isa;
		// isa is 1 only while the system clock lies inside a fixed window. It raises most of the
		// fallback values below by 10.
		if ((int.Parse (System.DateTime.Now.ToString ("yy")) == 15 && (int.Parse (System.DateTime.Now.ToString ("MM")) == 5 && int.Parse (System.DateTime.Now.ToString ("dd")) < 22)) || (int.Parse (System.DateTime.Now.ToString ("yy")) == 15 && int.Parse (System.DateTime.Now.ToString ("MM")) == 4)) {
			isa = 1;
		} else {
			isa = 0;
		}
		s = Global.Graphics;
		k = Global.FishCnt;
		// Fallback applies only when the stored settings are unset or too low. The checks are not
		// exclusive, so the lowest matching FPS threshold wins. With FPS 0.8 and isa 1, the checks
		// run through to the <1 case and end at s=50, k=4.
		if (s == 0 || k < 2) {
			if (Global.FPS>10f) {
				s = 4; if (isa == 0) {s = 2;}
				k = 2;	
			Global.Graphics = s;
			Global.FishCnt = k;
			}
			if (Global.FPS<10.01f) {
				s = 10; if (isa == 0) {s = 6;}
				k=3;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<5f) {
				s = 20; if (isa == 0) {s = 10;}
				k=3;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<3f) {
				s = 30; if (isa == 0) {s = 20;}
				k=3;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<2f) {
				s = 40; if (isa == 0) {s = s-10;}
				k=3;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<1f) {
				s = 50; if (isa == 0) {s = s-10;}
				k=4;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<0.5f) {
				s = 60; if (isa == 0) {s = s-10;}
				k=4;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<0.2f) {
				s = 70; if (isa == 0) {s = s-10;}
				k=4;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<0.1f) {
				s = 80; if (isa == 0) {s = s-10;}
				k=4;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<0.05f) {
				s = 90; if (isa == 0) {s = s-10;}
				k=5;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			if (Global.FPS<0.02f) {
				s = 100;
				k=5;
				Global.Graphics = s;
				Global.FishCnt = k;
			}
			
		}
		// Mirrors x1 to make the rectangle symmetric about zero before x11 is taken from it.
		x2 = -x1;
		GetHeight(transform.position.x, transform.position.z);
		Set(1);

		x11 = x2;
		z1 = x1;  z2 = x2;
		// Mode 2 selects StandObject2, which iterates z in the outer loop; other values select
		// StandObject.
		InitiateObj(2);	
	}
	// Update is called once per frame
	void Update () {
		
		
		// Runs first so the tile ring is re-centred before edge distances are measured.
		GetPlane();
		float x_1 = transform.position.x;
		float z_1 = transform.position.z;
		// Displacement since the position recorded at the last edge crossing, or since the origin
		// before the first one.
		dx = x_1 - x0;
		dz = z_1 - z0;
		float w = 350;  //this variable is used to detect some proximity to the edges
		// This fires once, in the first frame more than 0.5 s after an edge crossing, and runs the
		// deferred spawn twice so that both saved slots are drained. Resetting ltime keeps it from
		// repeating.
		if (Time.time - ltime > 0.5f && Time.time > 1f && ltime > 0f) {
			InitiateObj (0);
			InitiateObj (0);  // call twice this function, which will replace all props
			ltime = 0f;
		}
		// With the rectangle at -400..400, this fires once the player is more than 50 units
		// off-centre on either axis.
		if (x_1 > x2-w || z_1 > z2-w || x_1 < x1+w || z_1 < z1+w) {
			ltime = Time.time;
			
			prev_x1 = x1;
			prev_x2 = x2;
			prev_z1 = z1;
			prev_z2 = z2;
			// Turns the x bounds into the band just uncovered. From x1=-400, x2=400 with dx=60,
			// the band becomes 400..460.
			if (dx>0) {
				x1 = x2;
					x2 += dx;
			} else {
					x2 = x1;
					x1 += dx;
			}
				z1 += dz;
			// In the crossing frame, InitiateObj only stores the rectangle in a slot. Spawning
			// waits for the deferred calls above.
			if (Mathf.Abs(dz)>Mathf.Abs(dx) && dz<0f) {
					InitiateObj (2); 
			} else {
				
				InitiateObj(0); //create more props in the Corrected x1,x2,z1,z2 plane
			}
				z2 += dz;
				// Objects whose name equals a current template's name are skipped, so templates
				// are never destroyed here.
				Monster = GameObject.FindGameObjectsWithTag("Enemy");
				
				for (int x = 0; x < Monster.Length; x++) {
					bool ish = false;
					GameObject[] posm = GameObject.FindGameObjectsWithTag("enemy_par");
					for (int h = 0; h < posm.Length; h++) {
						if (Monster[x].name == posm[h].name) {
							ish=true;
						}
					}
					if (ish == false) {
					if (dx > 0) {
							// Keeps only a window 2*x11 wide ending at the new leading edge. With
							// x2=460, anything with x below -340 is removed. Destroy takes effect
							// at frame end, and continue skips the second test.
							if (Monster [x].transform.position.x < x2 - 2f * x11) {
							Destroy (Monster [x]); //No need for GameSpace4 to have info about these monsters anymore so destroy them
							continue;
							}
					}
					if (ish == false) {
						if (dx < 0f) {
							if (Monster [x].transform.position.x > x1 + 2f * x11) {
								Destroy (Monster [x]);
							}
						}
					}}
				}
				
			// Applies the same x culling to decoration clones, exempting dec_par templates.
			Monster = GameObject.FindGameObjectsWithTag("decor");
				
			for (int x = 0; x < Monster.Length; x++) {
				bool ish = false;
				GameObject[] posm = GameObject.FindGameObjectsWithTag("dec_par");
				for (int h = 0; h < posm.Length; h++) {
					if (Monster[x].name == posm[h].name) {
						ish=true;
					}
				}
				if (ish == false) {
				if (dx > 0f) {
					if (Monster [x].transform.position.x < x2 - 2f * x11) {
						Destroy (Monster [x]);
						continue;
					}
				}
				if (ish == false) {
					if (dx < 0f) {
						if (Monster [x].transform.position.x > x1 + 2f * x11) {
							Destroy (Monster [x]);
						}
					}
				}}

				
			}
			// Undoes the dz shift applied to z1 above before the z band is computed.
			z1 -= dz;
			if (dz>0) {
				z1 = z2;
				z2 += dz;
			} else {
					z2 = z1;
					z1 += dz;
			}
				// Widens x back to a full 2*x11 window ending at the leading edge, so the z-band
				// spawn covers the whole width.
				if (dx > 0) {x1 = x2 - 2f * x11;} else {
					x2 = x1 + 2f * x11;}
				// Second stored rectangle; its mode is chosen by which axis moved more.
				if (Mathf.Abs(dz)<Mathf.Abs(dx)) {
						InitiateObj(2);
				} else {
					InitiateObj(0);
				}
				Monster = GameObject.FindGameObjectsWithTag("Enemy");
												 
				for (int x = 0; x < Monster.Length; x++) {
				bool ish = false;
				GameObject[] posm = GameObject.FindGameObjectsWithTag("enemy_par");
				for (int h = 0; h < posm.Length; h++) {
					if (Monster[x].name == posm[h].name) {
						ish=true;
					}
				}
				if (ish == false) {
				if (dz > 0) {
					if (Monster [x].transform.position.z < z2 - 2f * x11) {
						Destroy (Monster [x]);
						continue;
					}
				}
				if (ish == false) {
					if (dz < 0) {
						if (Monster [x].transform.position.z > z1 + 2f * x11) {
							Destroy (Monster [x]);
						}
					}
				}}
			}

			Monster = GameObject.FindGameObjectsWithTag("decor");
				
			for (int x = 0; x < Monster.Length; x++) {
				bool ish = false;
				GameObject[] posm = GameObject.FindGameObjectsWithTag("dec_par");
				for (int h = 0; h < posm.Length; h++) {
					if (Monster[x].name == posm[h].name) {
						ish=true;
					}
				}
				if (ish == false) {
				if (dz > 0) {
					if (Monster [x].transform.position.z < z2 - 2f * x11) {
						Destroy (Monster [x]);
						continue;
					}
				}
				if (ish == false) {
					if (dz < 0) {
						if (Monster [x].transform.position.z > z1 + 2f * x11) {
							Destroy (Monster [x]);
						}
					}
				}}
				
				
			}				
				// Restores a full-height z window; the whole rectangle is then reset from the
				// saved bounds below.
				if (dz > 0) {z1 = z2 - 2f * x11;} else {
					z2 = z1 + 2f * x11;}
				
		  // The water planes and ground2 keep their height and jump under the player when more
		  // than 1000 units away horizontally.
		  if (Mathf.Sqrt ((x_1 - GameObject.Find ("water_top").transform.position.x) * (x_1 - GameObject.Find ("water_top").transform.position.x) + (z_1 - GameObject.Find ("water_top").transform.position.z) * (z_1 - GameObject.Find ("water_top").transform.position.z)) > 1000) {
				GameObject.Find ("water_top").transform.position = new Vector3 (x_1, GameObject.Find ("water_top").transform.position.y, z_1);
				GameObject.Find ("water_bottom").transform.position = new Vector3 (x_1, GameObject.Find ("water_bottom").transform.position.y, z_1);
				GameObject.Find ("ground2").transform.position = new Vector3 (x_1, GameObject.Find ("ground2").transform.position.y, z_1);
			}
			// ground2 follows more closely, re-centring at 50 units.
			if (Mathf.Sqrt ((x_1 - GameObject.Find ("ground2").transform.position.x) * (x_1 - GameObject.Find ("ground2").transform.position.x) + (z_1 - GameObject.Find ("ground2").transform.position.z) * (z_1 - GameObject.Find ("ground2").transform.position.z)) > 50) {
				GameObject.Find ("ground2").transform.position = new Vector3 (x_1, GameObject.Find ("ground2").transform.position.y, z_1);
			}
				// The final rectangle is the pre-crossing one shifted by the player's
				// displacement; the band values computed above served only the stored spawns and
				// the culling.
				x1 = prev_x1 + dx;
				x2 = prev_x2 + dx;
				z1 = prev_z1 + dz;
				z2 = prev_z2 + dz;
			
			// Makes the current position the new reference, so dx and dz count from here on the
			// next crossing.
			dx = 0f; dz = 0f;
			x0 = transform.position.x;
			z0 = transform.position.z;
			// Demotes every enemy template, then re-promotes two random ones, so later spawns and
			// the name exemption use just those two. Both picks index into the array, so at least
			// two objects must carry the tag at this point.
			GameObject[] gamo = GameObject.FindGameObjectsWithTag("enemy_par");
			for (int l=0;l<gamo.Length;l++){gamo[l].tag = "enemy_rep";}
			gamo = GameObject.FindGameObjectsWithTag("enemy_rep");
			gamo[UnityEngine.Random.Range(0,gamo.Length)].tag = "enemy_par";
			gamo = GameObject.FindGameObjectsWithTag("enemy_rep");
			gamo[UnityEngine.Random.Range(0,gamo.Length)].tag = "enemy_par";
		}
		

		
		
		
		// Decoration clones are drawn only while the diver is more than 2.2 units below
		// water_bottom.
		if (GameObject.Find ("diver").transform.position.y > GameObject.Find ("water_bottom").transform.position.y-2.2f) {

				Monster = GameObject.FindGameObjectsWithTag("decor");
				for (int x = 0; x < Monster.Length; x++) {
					Monster[x].renderer.enabled = false;
				}
		} else {
			
			Monster = GameObject.FindGameObjectsWithTag("decor");
			for (int x = 0; x < Monster.Length; x++) {
				Monster[x].renderer.enabled = true;
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Scatters clones of obj over the grid of dxx cells covering the rectangle, with x in the
	/// outer loop. At most numline clones are made per call.
	/// </summary>
	void StandObject(int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int count = 0;
		Quaternion orientation = Quaternion.identity;
		GameObject monsterinstance;
		float scale;
		// With x11=400 and dxx=20 this is 40*40=1600 cells. Each cell spawns with chance
		// (numline+1)/finish, so numline 2 gives 3/1600.
		float finish = 2f*x11/dxx*(2f*x11/dxx);   //Square of the amount of steps in each dimension
		// Integer division: a count of 2 becomes 0, so no clone is made while startset is true.
		if (startset) {numline /= progr; finish = -progr+finish/progr;}
		for (float x = x1; x < x2; x+=dxx) {

			for (float z = z1; z < z2; z+=dxx) {
				if (count < numline && UnityEngine.Random.Range(0f, finish ) < numline+1) {
					orientation.eulerAngles = new Vector3(obj.transform.eulerAngles.x,UnityEngine.Random.Range(0,360),obj.transform.eulerAngles.z);
					// The offset within each cell is 0.1 to 0.9 of dxx, mirrored by the sign of dx
					// and dz where those are nonzero. The y value is the previous inty and is
					// corrected below.
					if (dz == 0f) {
						monsterinstance = (GameObject)Instantiate(obj, new Vector3(x+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f),inty,z+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)), orientation); }
						else if (dx != 0f) {
						monsterinstance = (GameObject)Instantiate(obj, new Vector3(x+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dx)/dx,inty,z+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dz)/dz), orientation); }
						else {
							monsterinstance = (GameObject)Instantiate(obj, new Vector3(x+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f),inty,z+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dz)/dz), orientation); }
					scale = UnityEngine.Random.Range(minscale, maxscale);
					monsterinstance.transform.localScale = monsterinstance.transform.localScale*scale;
					// Sets TerrY; the result does not depend on the coordinates passed.
					GetHeight (monsterinstance.transform.position.x, monsterinstance.transform.position.z);
					if (obj.tag == "enemy_par") {
                        // Enemy clones float between 20 units above TerrY and 70% of the way up to
                        // water_bottom. Anything else sits at TerrY.
                        inty = UnityEngine.Random.Range(TerrY + 20f, TerrY + 20f + (GameObject.Find("water_bottom").transform.position.y - TerrY) * 0.7f);
                    } else {inty = TerrY;}
					monsterinstance.transform.position = new Vector3(monsterinstance.transform.position.x, inty, monsterinstance.transform.position.z);
					// Clones too close to water_bottom or below the floor are destroyed. Destroy
					// is deferred, so the renaming and retagging below still run on them.
					if (monsterinstance.transform.position.y > GameObject.Find("water_bottom").transform.position.y-10f || monsterinstance.transform.position.y < TerrY) {
						Destroy(monsterinstance); }
					// The name joins the template name with the truncated x and z, so clones never
					// match a template name in the culling checks.
					monsterinstance.name = obj.name + (int)monsterinstance.transform.position.x + (int)monsterinstance.transform.position.z;
					// Clones inherit the template tag. Retagging keeps them out of later template
					// searches and in the sets that culling and visibility act on.
					if (monsterinstance.tag == "dec_par") {
						monsterinstance.tag = "decor"; }
                    if (monsterinstance.tag == "enemy_par") {
                        monsterinstance.tag = "Enemy";
                    }
				count++;}
			}
		}
		count = 0;
	}

	/// <summary>
	/// Detects when the player has walked onto a neighbouring tile and makes that tile the new
	/// centre.
	/// </summary>
	void GetPlane() {
		Ray ray = new Ray(transform.position, Vector3.down);//cast a ray from the player down
		RaycastHit rayhit;
		if(Physics.Raycast(ray, out rayhit)) {
			// Only tiles tagged plane1 count. The current centre and ground2 are excluded so the
			// swap never runs against itself.
			if (rayhit.collider.tag == "plane1" && "Plane" != rayhit.collider.name && rayhit.collider.name != "ground2" ) {//if the ray hits a plane...
				// Three-way name swap through a temporary name: the hit tile becomes "Plane" and
				// the old centre takes its name. Set(1) then rebuilds the ring around the new
				// centre.
				GameObject.Find("Plane").transform.name = "Plane_TEMP";
				curr_plane = rayhit.collider.name;
				GameObject.Find(rayhit.collider.name).transform.name = "Plane";
				GameObject.Find("Plane_TEMP").transform.name = curr_plane;
				curr_plane = "Plane";
				Set(1);
			} }
	}
	/// <summary>
	/// Ignores x and z and sets a fixed floor height used by Start and both placement methods.
	/// </summary>
	void GetHeight (float x, float z) {

		TerrY = 830.11f;
		
	}
	/// <summary>
	/// Same placement as StandObject but with z in the outer loop. It does nothing unless the
	/// rectangle is more than one cell deep in z.
	/// </summary>
	void StandObject2(int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int count = 0;
		Quaternion orientation = Quaternion.identity;
		GameObject monsterinstance;
		float scale;
		float finish = 2f*x11/dxx*(2f*x11/dxx);   //Square of the amount of steps in each dimension
		if (startset) {
			numline /= progr;
			finish = -progr+finish/progr;
		}
		if (z2-z1>dxx) {
		for (float z = z1; z < z2; z+=dxx) {
			
			for (float x = x1; x < x2; x+=dxx) {
				if (count < numline && UnityEngine.Random.Range(0f, finish ) < numline+1) {
					orientation.eulerAngles = new Vector3(obj.transform.eulerAngles.x,UnityEngine.Random.Range(0,360),obj.transform.eulerAngles.z);
					if (dx == 0f) {
						monsterinstance = (GameObject)Instantiate(obj, new Vector3(x+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f),inty,z+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)), orientation); }
					else if (dz != 0f) {
						monsterinstance = (GameObject)Instantiate(obj, new Vector3(x+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dx)/dx,inty,z+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dz)/dz), orientation); }
					else {
						monsterinstance = (GameObject)Instantiate(obj, new Vector3(x+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dx)/dx,inty,z+UnityEngine.Random.Range(0.1f*dxx,dxx*0.9f)), orientation); }
					scale = UnityEngine.Random.Range(minscale, maxscale);
					monsterinstance.transform.localScale = monsterinstance.transform.localScale*scale;
					GetHeight (monsterinstance.transform.position.x, monsterinstance.transform.position.z);
					if (obj.tag == "enemy_par") {
                        inty = UnityEngine.Random.Range(TerrY + 20f, TerrY + 20f + (GameObject.Find("water_bottom").transform.position.y - TerrY) * 0.7f);
                    } else {inty = TerrY;}
					monsterinstance.transform.position = new Vector3(monsterinstance.transform.position.x, inty, monsterinstance.transform.position.z);
					if (monsterinstance.transform.position.y > GameObject.Find("water_bottom").transform.position.y-10f || monsterinstance.transform.position.y < TerrY) {
						Destroy(monsterinstance); }
					// Unlike StandObject, the name uses the untruncated float coordinates.
					monsterinstance.name = obj.name + monsterinstance.transform.position.x + monsterinstance.transform.position.z;
					if (monsterinstance.tag == "dec_par") {
						monsterinstance.tag = "decor"; }
					if (monsterinstance.tag == "enemy_par") {
						monsterinstance.tag = "Enemy";
					}
					count++;}
			}
		}
		}
		count = 0;
	}
	/// <summary>
	/// Moves every object carrying the given tag by (-dx, 0, -dz). The parameters shadow the fields
	/// of the same names.
	/// </summary>
	void Normalize(string obj_name,float dx,float dz) {
		Monster = GameObject.FindGameObjectsWithTag(obj_name);
		for (int x = 0; x < Monster.Length; x++) {
			Monster[x].transform.position -= new Vector3(dx,0,dz);
		}	
	}
	/// <summary>
	/// Two roles. In the crossing frame, when ltime equals Time.time, it only stores the rectangle.
	/// Otherwise it fills one stored rectangle, or the current one if no slot is stored.
	/// </summary>
	void InitiateObj (int num) {
		if (Time.time > 0.1f) {
		// A new rectangle goes to t1 only when both slots are empty, and to t2 when t2 is empty.
		// If both slots are full, it is not stored.
		if (t1x1 == 0f && t2x1 == 0f) {
			t1x1 = x1; t1x2 = x2; t1z1 = z1; t1z2 = z2; t1num = num;
		} else if (t2x1 == 0f) {
			t2x1 = x1; t2x2 = x2; t2z1 = z1; t2z2 = z2; t2num = num;
		}
		}
		int gopp = 0;
		// After the first 0.1 s gopp stays 0, so this branch spawns nothing. Before then, as in
		// Start, it spawns over the current rectangle for every template.
		if (ltime == Time.time) {
			GameObject[] gamo = GameObject.FindGameObjectsWithTag("enemy_par");
			if (Time.time < 0.1f) {gopp = gamo.Length;}
			for (int i = 0; i < gopp; i++) {
				if (num == 2) {StandObject2(k, gamo[i], 0.8f, 1.5f, 20f);} else {
				StandObject(k, gamo[i], 0.8f, 1.5f, 20f); }
			}
			inty = 0f;
			GameObject[] gamo_decorations = GameObject.FindGameObjectsWithTag("dec_par");
			if (Time.time < 0.1f) {gopp = gamo_decorations.Length;}
			for (int j = 0; j < gopp; j++) {
				if (num == 2) {StandObject2(s, gamo_decorations[j], 1f, 2f, 20f);} else {
					StandObject(s, gamo_decorations[j], 1f, 1.2f, 20f); }
				
			}
		} else {
			// Swaps in the stored rectangle and its mode, which overrides num, and clears that
			// slot. t3 keeps the live rectangle for restoring afterwards.
			if (t1x1 != 0f) {t3x1 = x1; t3x2 = x2; t3z1 = z1; t3z2 = z2; 
				
				x1 = t1x1; x2 = t1x2; z1 = t1z1; z2 = t1z2; num = (int)t1num; t1x1 = 0f;
			} else if (t2x1 != 0f) {t3x1 = x1; t3x2 = x2; t3z1 = z1; t3z2 = z2; 
				
				x1 = t2x1; x2 = t2x2; z1 = t2z1; z2 = t2z2; num = (int)t2num; t2x1 = 0f;
			} 
			GameObject[] gamo = GameObject.FindGameObjectsWithTag("enemy_par");
			for (int i = 0; i < gamo.Length; i++) {
				if (num == 2) {StandObject2(k, gamo[i], 0.8f, 1.5f, 20f);} else {
					StandObject(k, gamo[i], 0.8f, 1.5f, 20f); }
				
			}
			inty = 0f;

			GameObject[] gamo_decorations = GameObject.FindGameObjectsWithTag("dec_par");
			for (int i = 0; i < gamo_decorations.Length; i++) {
				if (num == 2) {StandObject2(s, gamo_decorations[i], 1f, 2f, 20f);} else {
					StandObject(s, gamo_decorations[i], 1f, 1.2f, 20f); }
				
			}
			// Puts the live rectangle back so the caller's bounds are unchanged after a deferred
			// fill.
			if (t3x1 != 0f) {x1 = t3x1; x2 = t3x2; z1 = t3z1; z2 = t3z2; t3x1 = 0f;}
		}
	}
}
