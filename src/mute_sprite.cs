/*
 * Mutes or unmutes all game audio through AudioListener.volume, saving the choice as "true" or
 * "false" under the PlayerPrefs key "muteon" and showing sprite2 while muted. Start restores the
 * saved state and exposes the instance through static obj; ChangeTheDamnSprite then toggles it.
 */
using UnityEngine;

public class mute_sprite : MonoBehaviour {
  public Sprite sprite1;
  public Sprite sprite2;
  public SpriteRenderer spriteRenderer;
  public static mute_sprite obj;
  private void Start() {
    obj = this;
    spriteRenderer = GetComponent<SpriteRenderer>();
    if (spriteRenderer.sprite == null)
      spriteRenderer.sprite = sprite1;
    if (PlayerPrefs.GetString("muteon") == "true") {
      AudioListener.volume = 0f;
      spriteRenderer.sprite = sprite2;
    } else {
      AudioListener.volume = 1f;
      spriteRenderer.sprite = sprite1;
    }
  }
  public void ChangeTheDamnSprite() {
    // The current state comes from the displayed sprite rather than PlayerPrefs, so any sprite
    // other than sprite1 unmutes.
    if (spriteRenderer.sprite == sprite1) {
      AudioListener.volume = 0f;
      PlayerPrefs.SetString("muteon", "true");
      spriteRenderer.sprite = sprite2;
    } else {
      AudioListener.volume = 1f;
      PlayerPrefs.SetString("muteon", "false");
      spriteRenderer.sprite = sprite1;
    }
  }
}
