/*
 * One map tile holds a zombie count and an optional ruin, and alea randomises both. The vue flag
 * decides how the tile is drawn: unseen tiles take UnvisistedColor, and seen tiles get back the
 * colour captured in Start and show a zombie or ruin sprite on their first child. A click either
 * records the tile's grid coordinates for a pending selection and opens a popup, or hands a seen
 * tile to the Map for its tooltip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Case : MonoBehaviour, IResetable
{
    public Map map;

    public Color UnvisistedColor;
    public Color selected;
    public Sprite Ruine;
    public Sprite Zombi;
    public Sprite maison;

	public uint zombies = 0;
	public Expedition expedition; 
	public Ruine ruine;
    private bool known = false;
    /// <summary>
    /// Material colour read in Start before it is replaced; setVue and Reset restore it, so they
    /// rely on Start having run first.
    /// </summary>
    private Color startColor = new Color(); 

	public bool vue = false; 
	public bool visisted = false; 

    private Case() {

	}

	// Use this for initialization
    void Start()
	{
		this.GetComponent<SpriteRenderer>().enabled = true;


        startColor = this.GetComponent<SpriteRenderer>().material.color;

		if (!vue)
			this.GetComponent<SpriteRenderer>().material.color = this.UnvisistedColor;
		else 
		{
			this.GetComponent<SpriteRenderer>().material.color = startColor;
			this.transform.GetChild(0).renderer.enabled = true;
		}

		if (vue) 
		{
			if (zombies != 0)
                this.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Zombi;
			// Checked after zombies, so a tile with both shows the ruin sprite.
			if (ruine != null)
                this.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Ruine;
		}
	}

	public void alea()
	{
		// Each roll is an independent coin flip; the zombie count is 0 to 4 because Range's int
		// maximum is exclusive, so a tile can still end up with none.
		if (UnityEngine.Random.Range (0f, 1f) > 0.5)
			ruine = new Ruine ();
		if (UnityEngine.Random.Range (0f, 1f) > 0.5) 
			zombies = (uint)(UnityEngine.Random.Range (0, 5));
        known = false;
        UpdateSprite();
	}
    public void LookAt()
    {
        known = true;
    }

    private void UpdateColor()
    {
        // Thresholds are 0–1 green, 2–4 yellow and 5–7 red; with 3 zombies the tile turns yellow,
        // and 8 or more leaves the colour unchanged.
        if (zombies < 2)
            this.renderer.material.SetColor("_Color", Color.green);
        else if (zombies < 5)
            this.renderer.material.SetColor("_Color", Color.yellow);
        else if (zombies < 8)
            this.renderer.material.SetColor("_Color", Color.red);
    }

    public void UpdateSprite()
    {
        if (known)
        {
            UpdateColor();
        }
    }

	// Update is called once per frame
	void Update()
	{

	}

    void FixedUpdate()
    {
    }

	public void setVue(bool a) 
	{
		this.vue = a;
		if (!vue)
			this.GetComponent<SpriteRenderer>().material.color = this.UnvisistedColor;
		else 
		{
			this.GetComponent<SpriteRenderer>().material.color = startColor;
			this.transform.GetChild(0).renderer.enabled = true;
		}
		
		if (vue) 
		{
			if (zombies != 0)
                this.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Zombi;
			if (ruine != null)
                this.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Ruine;
		}
		// Enables the child renderer even on an unseen tile.
		this.transform.GetChild (0).renderer.enabled = true;
	}

	void OnMouseDown()
	{
		if (Buttons.SelectCase.gethasCliked())
		{
			// Inverts the placement in Map.Start with the default 1.42 spacing: tile 3 sits at
			// -13.92+3*1.42=-9.66, and (-9.66+1.42+12.5)/1.42 gives 3.
			reponse.position.x = (int)((transform.position.x+Game.GetInstance().AccessMap().sizeCase+Map.getSizeCarte()/2f)/Game.GetInstance().AccessMap().sizeCase);
			reponse.position.y =  (int)((transform.position.y+Game.GetInstance().AccessMap().sizeCase+Map.getSizeCarte()/2f)/Game.GetInstance().AccessMap().sizeCase);
			Buttons.SelectCase.sethasCliked(false);
			transform.GetComponent<SpriteRenderer> ().material.color = selected;
            FindObjectOfType<launchPopup>().activePopup();
		}
		else
		{
			// Unseen tiles give no tooltip.
			if(vue)
			{
				map.setActual(this);
				map.setInformation(true);
                print("deez");
			}		
		}	
	}

    public void Reset()
    {
        if (!vue)
            this.GetComponent<SpriteRenderer>().material.color = this.UnvisistedColor;
        else {
            this.GetComponent<SpriteRenderer>().material.color = startColor;
            this.transform.GetChild(0).renderer.enabled = true;
        }

        if (vue)
        {
            if (zombies != 0)
                this.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Zombi;
            if (ruine != null)
                this.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Ruine;
        }
    }
}
