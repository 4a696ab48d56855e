/*
 * Draws one named region of a texture through SpriteBatch with position, origin, rotation, scale,
 * color, effects and layer depth. Initialize looks up the sprite set, loads its texture and source
 * rectangle and centers the origin; Reset and Update do nothing here and are overridden by
 * animated subclasses. Draw skips the call entirely while Visible is false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlazeIt
{
    class Sprite
    {
        private string name_;
        public string Name
        {
            get { return name_; }
        }

        private Texture2D texture_;
        /// <summary>
        /// Protected so AnimatedSprite can point it at the current animation frame.
        /// </summary>
        protected Rectangle sourceRect_;
        /// <summary>
        /// SpriteBatch places position_ at this point and rotates and scales around it.
        /// </summary>
        private Vector2 origin_;

        public Vector2 Position
        {
            get { return position_; }
            set { position_ = value; }
        }
        public Rectangle SourceRect
        {
            get { return sourceRect_; }
            set { sourceRect_ = value; }
        }
        public Vector2 Origin
        {
            get { return origin_; }
            set { origin_ = value; }
        }
        private float rotation_ = 0;
        public float Rotation
        {
            get { return rotation_; }
            set { rotation_ = value; }
        }
        private float scale_ = 1;
        public float Scale
        {
            get { return scale_; }
            set { scale_ = value; }
        }
        /// <summary>
        /// Protected so subclasses such as Enemy move it directly.
        /// </summary>
        protected Vector2 position_ = Vector2.Zero;
        protected Color color_ = Color.White;
        public Color Color
        {
            get { return color_; }
            set { color_ = value; }
        }
        private SpriteEffects spriteEffects_ = SpriteEffects.None;
        public SpriteEffects SpriteEffects
        {
            get { return spriteEffects_; }
            set { spriteEffects_ = value; }
        }
        protected float layerDepth_ = 0;
        public float LayerDepth
        {
            get { return layerDepth_; }
            set { layerDepth_ = value; }
        }
        private bool visible_ = true;
        public bool Visible
        {
            get { return visible_; }
            set { visible_ = value; }
        }

        public Sprite(string name)
        {
            Initialize(name);
        }

        /// <summary>
        /// Leaves the texture unset, so subclasses must call Initialize before Draw.
        /// </summary>
        protected Sprite()
        {
        }

        public virtual void Initialize(string name)
        {
            SpriteSet spriteSet = TextureManager.GetSpriteSet(name);

            name_ = name;

            texture_ = TextureManager.GetTexture(spriteSet.textureName_);
            sourceRect_ = spriteSet.sourceRect_;
            // Integer division rounds down, so a 33 by 17 rectangle gets origin (16, 8).
            origin_ = new Vector2(sourceRect_.Width / 2, sourceRect_.Height / 2);
        }

        public virtual void Reset()
        {
        }

        public virtual void Update(float dt)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (visible_)
            {
                spriteBatch.Draw(texture_, position_, sourceRect_, color_, rotation_, origin_, scale_, spriteEffects_, layerDepth_);
            }
        }
    }
}
