using UnityEngine;

public partial class Game
{
    /// <summary>
    /// Moves each expedition that still has moves this day by one step, explores the tile it steps
    /// onto and takes the goods of a ruin there. An expedition back on the house returns to the
    /// village. Returns false when no expedition had moves left.
    /// </summary>
    private bool AvanceExpeditions()
    {
        bool moved = false;
        foreach (Expedition expedition in expeditions.ToArray())
        {
            if (expedition.HaveToMove() > 0)
            {
                expedition.Avance();
                moved = true;

                Vector2 position = expedition.GetPosition();
                Case tile = map.carte[(int)position.x, (int)position.y];
                tile.setVue(true);
                tile.LookAt();
                tile.UpdateSprite();
                if (tile.ruine != null)
                {
                    // The stock names iron "metal".
                    expedition.addRessource("wood", tile.ruine.wood);
                    expedition.addRessource("metal", tile.ruine.iron);
                    expedition.addRessource("water", tile.ruine.water);
                    expedition.addRessource("food", tile.ruine.food);
                    tile.ruine.wood = 0;
                    tile.ruine.iron = 0;
                    tile.ruine.water = 0;
                    tile.ruine.food = 0;
                }

                if (position.x == map.positionMaison.x && position.y == map.positionMaison.y)
                {
                    village.ExpeditionReturn(expedition);
                    expeditions.Remove(expedition);
                }
            }
        }
        return moved;
    }
}
