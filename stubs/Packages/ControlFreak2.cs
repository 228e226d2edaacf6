// Stand-in for the Control Freak 2 asset-store package (ControlFreak2), written for this project.
// Only the sprite animator of a touch button: SetSprite puts the picture on its button's Image.
using UnityEngine;
using UnityEngine.UI;

namespace ControlFreak2
{
    public class TouchButtonSpriteAnimator : MonoBehaviour
    {
        public void SetSprite(Sprite sprite)
        {
            GetComponent<Image>().sprite = sprite;
        }
    }
}
