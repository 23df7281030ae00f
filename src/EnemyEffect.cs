/*
 * Paint splash that picks a random sprite on spawn, removes itself when its Paint animation ends,
 * and takes a tint through Init.
 */
using UnityEngine;

public class EnemyEffect : MonoBehaviour
{
    private SpriteRenderer image;

    void Awake()
    {
        image = Gutil.FindChirdInParent("Image", transform).GetComponent<SpriteRenderer>();
        // Random.Range with ints excludes the upper bound, so the suffix runs from 1 to 5.
        image.sprite = Gutil.GetUISpriteByPath("Sprite/Effect/paint0" + Random.Range(1, 6));
        Destroy(gameObject, GetComponent<Animation>()["Paint"].length);
    }

    public void Init(Color color)
    {
        image.color = color;

    }

}
