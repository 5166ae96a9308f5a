/*
 * Builds and drives the 25×25 tile map. Start registers the map with Game, instantiates and
 * randomises every tile, clears the centre home tile and hides the map. A tile click picks a tile
 * through setActual and setInformation, and the next Update shows the tooltip for it; right-drag
 * hides the tooltip and pans the camera. Render toggles the child canvases and every tile's
 * renderers.
 */
using UnityEngine;
using UnityEngine.UI;

public class Map : MonoBehaviour, IResetable
{
	private static Map instance;
	private static uint sizeCarte = 25;
	public Text perso;
	public Text zombi;
	public Text ruine;
	public GameObject tooltip;
	public GameObject CASE;
	private bool information;

	public Case[,] carte = new Case[sizeCarte,sizeCarte];

	public Vector2 positionMaison = new Vector2();

    private bool render = false;

	public float sizeCase = 1.42f;

	public Animator anim;

	private Case Actual;
	// Use this for initialization
    public Map()
    {
        instance = this;
    }

	public static Map GetInstance()
	{
		return instance;
	}

    public static uint getSizeCarte()
    {
        return sizeCarte;
    }
	public void lancerGameOver(){
		anim.SetTrigger("GameOver");
	}
	public void setInformation(bool _information)
	{
		// Needs a pending tile, so when setActual refused and none is pending, the click shows
		// nothing.
		if(Actual!=null)
			information = _information;
	}
	public void setActual(Case _Actual)
	{
		// Ignores new tiles while one is pending or the tooltip is open, so a shown tooltip stays
		// until right-drag closes it.
		if (Actual == null && !tooltip.activeInHierarchy)
			Actual = _Actual;
	}

	void Start()
	{
	   Game.GetInstance().SetMap(this);
        // Unsigned integer division makes 25/2 equal 12, so the home tile is (12,12).
        positionMaison.x = (sizeCarte/2);
        positionMaison.y =(sizeCarte/2);
		for(int i = 0; i < sizeCarte;++i)
		{
			for(int j = 0; j < sizeCarte;++j)
			{
				// Tile i sits at -(12.5+sizeCase)+i*sizeCase; with 1.42, tile 0 is at -13.92 and
				// tile 24 at 20.16, and Case.OnMouseDown inverts this mapping.
				GameObject g = Instantiate(CASE,new Vector3(-((float)sizeCarte/2+sizeCase) + i*sizeCase, -((float)sizeCarte/2+sizeCase) + j*sizeCase, 0), new Quaternion()) as GameObject;
				carte[i,j] = g.GetComponent<Case>();
				carte[i,j].map = this;
				carte[i,j].alea();
	            if (i == positionMaison.x && j == positionMaison.y) {
	                carte[i,j].visisted = true;
	                carte[i,j].vue = true;
	                carte[i,j].ruine = null;
	                carte[i,j].zombies = 0;
	                // Borrows the house sprite from tile (11,11), which the loop has already
	                // created before it reaches (12,12).
	                carte[i,j].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = carte[i-1,j-1].maison;
	            }
			}
		}

		Hide();
		tooltip.SetActive(false);
	}
	// Update is called once per frame
	void Update()
	{
		if (information)
		{
			tooltip.SetActive(true);

			tooltip.GetComponent<RectTransform>().anchoredPosition = RectTransformUtility.WorldToScreenPoint(Camera.main, Actual.transform.position);
				zombi.text = "Zombie : "+Actual.zombies;
                perso.text = string.Empty;
                ruine.text = string.Empty;
                if (Actual.ruine!=null)
				    ruine.text = Actual.ruine.name;

			information = false;
			Actual = null;
		}

		if (Input.GetMouseButton (1)) 
		{
			tooltip.SetActive(false);
			information = false;
			Actual = null;
			Vector3 cameraPosition = Camera.main.transform.position;
			// Moves the camera against the mouse motion, scaled by frame time.
			cameraPosition.x -= Input.GetAxis("Mouse X") * Time.deltaTime * 25;
			cameraPosition.y -= Input.GetAxis("Mouse Y") * Time.deltaTime * 25;
			Camera.main.transform.position = cameraPosition;
		} 
	}

    void Render(bool render)
    {
        this.render = render;
        foreach (Canvas canvas in gameObject.GetComponentsInChildren<Canvas>())
        {
            canvas.enabled = render;
        }
        foreach (Case tile in carte)
        {
            tile.renderer.enabled = render;
            tile.transform.GetChild(0).renderer.enabled = render;
        }
    }

	public void Hide()
	{
        Render(false);
	}

	public void Show()
	{
        Render(true);
	}

	public bool IsActive()
	{
		return render;
	}

    public void Reset()
    {
        foreach (Case tile in carte)
        {
            tile.Reset();
        }
    }
}
