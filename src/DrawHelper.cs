/*
 * Static helpers for drawing text and simple shapes with a SpriteBatch, plus a shared set of
 * fonts. DrawHelper.Initialize loads those fonts and the Pixel and Circle textures, so it must run
 * before any draw call; Game1.LoadContent does this. Every text helper ends in one private
 * DrawText that subtracts a scaled origin and snaps the result to whole pixels. The alignment
 * variants differ only in the origin they build from MeasureString. Multi-line variants split on
 * '\n' and step down by LineSpacing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace BlazeIt {
  /// <summary>
  /// Each font stays null until Initialize loads it from the gfx\fonts content folder, so using any
  /// of them before DrawHelper.Initialize has run fails.
  /// </summary>
  static class Fonts {
    public static SpriteFont Font;
    public static SpriteFont Georgia;
    public static SpriteFont Georgia14Bold;
    public static SpriteFont Georgia16Bold;
    public static SpriteFont Georgia18Bold;
    public static SpriteFont Georgia20Bold;
    public static SpriteFont Georgia24Bold;
    public static SpriteFont Georgia16;
    public static SpriteFont Georgia24;
    public static SpriteFont Impact;
    public static SpriteFont TallDeco24;
    public static SpriteFont TallDeco24Bold;
    public static SpriteFont TallDeco45;
    public static SpriteFont TallDeco120;
    public static SpriteFont TallDecoSmall;
    public static SpriteFont TallDecoMedium;
    public static void Initialize (ContentManager content) {
      Font = content.Load<SpriteFont>("gfx\\fonts\\Font");
      Georgia = content.Load<SpriteFont>("gfx\\fonts\\Georgia");
      Georgia14Bold = content.Load<SpriteFont>("gfx\\fonts\\Georgia14Bold");
      Georgia16Bold = content.Load<SpriteFont>("gfx\\fonts\\Georgia16Bold");
      Georgia18Bold = content.Load<SpriteFont>("gfx\\fonts\\Georgia18Bold");
      Georgia20Bold = content.Load<SpriteFont>("gfx\\fonts\\Georgia20Bold");
      Georgia24Bold = content.Load<SpriteFont>("gfx\\fonts\\Georgia24Bold");
      Georgia16 = content.Load<SpriteFont>("gfx\\fonts\\Georgia16");
      Georgia24 = content.Load<SpriteFont>("gfx\\fonts\\Georgia24");
      Impact = content.Load<SpriteFont>("gfx\\fonts\\Impact");
      TallDeco24 = content.Load<SpriteFont>("gfx\\fonts\\TallDeco24");
      TallDeco45 = content.Load<SpriteFont>("gfx\\fonts\\TallDeco45");
      TallDeco24Bold = content.Load<SpriteFont>("gfx\\fonts\\TallDeco24Bold");
      TallDeco120 = content.Load<SpriteFont>("gfx\\fonts\\TallDeco120");
      TallDecoSmall = content.Load<SpriteFont>("gfx\\fonts\\TallDecoSmall");
      TallDecoMedium = content.Load<SpriteFont>("gfx\\fonts\\TallDecoMedium");
    }
  }

  static class DrawHelper {
    static Texture2D pixelTex_;
    static Texture2D circleTex_;
    /// <summary>
    /// Fonts are loaded first, then the two textures that DrawRect and DrawCircle use.
    /// </summary>
    public static void Initialize (ContentManager content) {
      Fonts.Initialize(content);
      pixelTex_ = content.Load<Texture2D>("gfx\\textures\\Pixel");
      circleTex_ = content.Load<Texture2D>("gfx\\textures\\Circle");
    }

    // Text
    public static void DrawText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position) {
      DrawText(spriteBatch, font, text, position, Color.Black);
    }
    public static void DrawText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, Color color) {
      DrawText(spriteBatch, font, text, position, Vector2.Zero, color);
    }

    static void DrawText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, Vector2 origin, Color color) {
      DrawText(spriteBatch, font, text, position, origin, 1, color);
    }

    /// <summary>
    /// Alignment is applied here rather than through DrawString's origin: the origin is scaled and
    /// subtracted, and DrawString gets Vector2.Zero. For example, position (100,100), origin
    /// (50,10) and scale 2 give a draw point of (0,80). GetIntVector then truncates that point to
    /// whole pixels.
    /// </summary>
    static void DrawText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, 
        Vector2 origin, float scale, Color color) {
      Vector2 realPosition = position - origin * scale;
      spriteBatch.DrawString(font, text, GetIntVector(realPosition), color, 0, Vector2.Zero, scale, SpriteEffects.None, 1);
    }

    public static void DrawRightAlignedCenteredYText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, Color color) {
      // The origin is the full measured width and half the height, so the text's right edge sits
      // at position.X and its vertical middle at position.Y.
      DrawText(spriteBatch, font, text, position, new Vector2(font.MeasureString(text).X, font.MeasureString(text).Y / 2), color);
    }

    public static void DrawCenteredText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position) {
      DrawCenteredText(spriteBatch, font, text, position, Color.Black);
    }

    public static void DrawCenteredText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, Color color) {
      DrawCenteredText(spriteBatch, font, text, position, 1, color);
    }

    public static void DrawCenteredText (SpriteBatch spriteBatch, SpriteFont font, string text,
        Vector2 position, float scale, Color color) {
      // Half the measured size is the origin, and DrawText scales it, so the text stays centred on
      // position at any scale.
      DrawText(spriteBatch, font, text, position, font.MeasureString(text) / 2, scale, color);
    }

    public static void DrawCenteredAlignedText (SpriteBatch spriteBatch, SpriteFont font,
        string text, Vector2 position) {
      // Each line is centred on position.X, and line i has its top at position.Y + i *
      // LineSpacing, so the block grows downward from position.
      string[] strs = text.Split('\n');
      for (int i = 0; i < strs.Length; i++)
        DrawCenteredXText(spriteBatch, font, strs[i], position + new Vector2(0, i * font.LineSpacing));
    }

    public static void DrawCenteredParagraph (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position) {
      string[] strs = text.Split('\n');
      // The block is shifted up by half its measured height, with integer division, to centre it
      // vertically; a 90-pixel-tall text starts 45 pixels above position.Y.
      int height = (int)font.MeasureString(text).Y;
      Vector2 realPosition = new Vector2(position.X, position.Y - height / 2);
      for (int i = 0; i < strs.Length; i++) 
        DrawCenteredXText(spriteBatch, font, strs[i], realPosition + new Vector2(0, i * font.LineSpacing));
    }

    public static void DrawBottomLeftAlignedText (SpriteBatch spriteBatch, SpriteFont font,
        string text, Vector2 position) {
      string[] strs = text.Split('\n');
      // Every line uses the whole text's measured height as its origin, so line i lands at
      // position.Y + i * LineSpacing - height and the bottom of the block ends near position.Y.
      // The loop runs from the last line to the first, so the bottom line is drawn first.
      for (int i = strs.Length - 1; i >= 0; i--) {
        DrawText(spriteBatch, font, strs[i], position + new Vector2(0, i * font.LineSpacing), new Vector2(0, font.MeasureString(text).Y), Color.Black);
      }
    }

    public static void DrawBottomRightAlignedText (SpriteBatch spriteBatch, SpriteFont font,
        string text, Vector2 position) {
      // Using the full measured size as the origin puts the text's bottom-right corner at
      // position.
      DrawText(spriteBatch, font, text, position, font.MeasureString(text), Color.Black);
    }

    public static void DrawCenteredYText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position) {
      DrawCenteredYText(spriteBatch, font, text, position, Color.Black);
    }

    public static void DrawCenteredYText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, Color color) {
      // Only the vertical half-height is subtracted, so the left edge stays at position.X.
      DrawText(spriteBatch, font, text, position, new Vector2(0, font.MeasureString(text).Y / 2), color);
    }

    public static void DrawCenteredXText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position) {
      DrawCenteredXText(spriteBatch, font, text, position, Color.Black);
    }

    public static void DrawCenteredXText (SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, Color color) {
      // Only half the width is subtracted, so the top edge stays at position.Y.
      DrawText(spriteBatch, font, text, position, new Vector2(font.MeasureString(text).X / 2, 0), color);
    }

    

    // Drawing
    public static void DrawRect (SpriteBatch spriteBatch, float x, float y, int width, int height) {
      // The default colour is black at half opacity.
      DrawRect(spriteBatch, x, y, width, height, Color.Black * .5f);
    }

    public static void DrawRect (SpriteBatch spriteBatch, float x, float y, int width, int height, Color color) {
      // x and y are truncated to ints, and the Pixel texture is stretched to fill the rectangle.
      spriteBatch.Draw(pixelTex_, new Rectangle((int)x, (int)y, width, height), color);
    }

    public static void DrawRectOutline (SpriteBatch spriteBatch, float x, float y, int width, int height, int thickness) {
      DrawRectOutline(spriteBatch, x, y, width, height, thickness, Color.Black);
    }

    public static void DrawRectOutline (SpriteBatch spriteBatch, float x, float y, int width, int height, int thickness, Color color) {
      DrawRectOutline(spriteBatch, x, y, width, height, thickness, color, true, true, true, true);
    }

    /// <summary>
    /// Each side is drawn outside the rectangle. The top and bottom strips are widened by thickness
    /// on both ends, and the side strips are lengthened the same way, so each corner square is
    /// covered twice. For example, x=10, y=10, width 100, thickness 2 gives a top strip at (8,8)
    /// that is 104 by 2.
    /// </summary>
    public static void DrawRectOutline (SpriteBatch spriteBatch, float x, float y, int width, int height, int thickness, Color color, bool top, bool right, bool bot, bool left) {
      if (top) 
        DrawRect(spriteBatch, x - thickness, y - thickness, width + 2 * thickness, thickness, color);
      if (right)
        DrawRect(spriteBatch, x + width, y - thickness, thickness, height + 2 * thickness, color);
      if (bot)
        DrawRect(spriteBatch, x - thickness, y + height, width + 2 * thickness, thickness, color);
      if (left)
        DrawRect(spriteBatch, x - thickness, y - thickness, thickness, height + 2 * thickness, color);
    }

    public static void DrawCircle (SpriteBatch spriteBatch, Vector2 position, float radius) {
      // The origin is the texture's centre, so position is the circle's centre. The scale 2 *
      // radius / Width makes the drawn width equal the diameter; a 64-pixel texture with radius 16
      // gets scale 0.5.
      spriteBatch.Draw(circleTex_, position, null, Color.Black * .5f, 0, 
          new Vector2(circleTex_.Width / 2, circleTex_.Height / 2),
          2 * radius / circleTex_.Width, SpriteEffects.None, 1);
    }

    /// <summary>
    /// The casts truncate toward zero, so -0.7 becomes 0 and 3.9 becomes 3.
    /// </summary>
    static Vector2 GetIntVector (Vector2 vec) {
      return new Vector2((int)vec.X, (int)vec.Y);
    }
  }
}
