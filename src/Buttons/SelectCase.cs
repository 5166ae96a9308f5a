namespace Buttons
{
	public class SelectCase : Button
	{

        /// <summary>
        /// Static, so every SelectCase shares one flag. Case.OnMouseDown reads it and clears it
        /// after the next tile is picked.
        /// </summary>
        private static bool hasCliked;

		public SelectCase() : base(false)
		{
		}

		// Use this for initialization
		void Start()
		{

		}
	
		// Update is called once per frame
		void Update()
		{
		
		}
		public override void OnClick()
		{
			// Clicks after the game is over do not arm tile selection.
			if (!Game.GetInstance().getOver ()) {
				hasCliked = true;
			}

		}

		public static bool gethasCliked()
		{
			return hasCliked;
		}
		public static void sethasCliked(bool A)
		{
			hasCliked = A;
		}
	}
}
