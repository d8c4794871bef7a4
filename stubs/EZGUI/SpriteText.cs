// Stand-in for EZ GUI's SpriteText: a text label that keeps its text, colour, size and layout settings.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public enum Anchor_Pos { Upper_Left, Middle_Center }
    public enum Alignment_Type { Left, Center }

    private string content = "";
    public Color color = new Color(1, 1, 1, 1);
    public float characterSize = 1;
    public float maxWidth;
    public Anchor_Pos anchor;
    public Alignment_Type alignment;

    public string Text { get { return content; } set { content = value; } }
    public string text { get { return content; } set { content = value; } }

    public void SetCharacterSize(float size)
    {
        characterSize = size;
    }

    public void SetColor(Color c)
    {
        color = c;
    }

    // Estimate: each character is half the character size wide.
    public float GetScreenWidth(string s)
    {
        return s == null ? 0 : s.Length * characterSize * 0.5f;
    }
}
