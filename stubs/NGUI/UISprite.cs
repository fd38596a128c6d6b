// Stand-in for NGUI's UISprite: keeps the sprite name the game sets.
public class UISprite : UIBasicSprite
{
	public string spriteName { get; set; }
}
