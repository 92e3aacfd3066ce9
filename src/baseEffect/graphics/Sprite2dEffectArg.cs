/*
 * Wraps a UI Image as a sprite that shows a rectangle cut from a texture, keeping layout in
 * display-space fields and mirroring it into the Image's RectTransform through the private ...Obj
 * helpers. SetFromLeftUpper binds m_image and builds the Sprite. Before that call the setters only
 * store values, because each helper skips work while m_image is null. Position and scale can
 * follow a parent: GetPosition walks up the parent chain. Colour changes and hiding are pushed
 * down into the children list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using resource;
using coreSystem;

namespace baseEffect.graphics
{
	public class Sprite2dEffectArg : MonoBehaviour
	{
		public enum SpriteType
		{
			k_SpriteTypeSingle	= 0,
			k_SpriteTypePacked,
			k_SpriteTypeText,
			k_SpriteTypeCopy
		}
	
		public	SpriteType		m_type;
		/// <summary>
		/// Changed only by SetVisible and UnvisibleWithChild; it starts false, so
		/// UnvisibleWithChild does nothing until SetVisible(true) has been called.
		/// </summary>
		private	bool			m_visible;
	
		public	ResourceManager.ResTextureList	m_texture;
		/// <summary>
		/// Top-left position in display units, relative to the parent when one is set; the Image
		/// position is derived from it as m_displayOffsetObj.
		/// </summary>
		private	Vector2			m_displayOffset;
		private	Vector2			m_sizeInDisplay;
		private	Vector2			m_textureOffset;
		/// <summary>
		/// After SetFromLeftUpper or SetTextureOffset this holds a bottom-up y, as the rect given
		/// to Sprite.Create expects, not the top-down y the caller passed.
		/// </summary>
		private	Vector2			m_sizeInTexture;
		private	float			m_rotation;

		public	Sprite2dEffectArg	parent;
		/// <summary>
		/// Uniform scale applied as localScale; a child reads its parent's value through GetSize.
		/// </summary>
		private	float     m_size;

		/// <summary>
		/// Callers fill this list; colour changes from SetColorCoeff and hiding from
		/// UnvisibleWithChild are passed on to each entry.
		/// </summary>
		public	List<Sprite2dEffectArg>	children = new List<Sprite2dEffectArg>();
		public	int				effectType;
		private	Vector4			m_colorCoeff;
		public float			m_effectVal;
		public float			m_faceCenter;

		private Image			m_image;
		/// <summary>
		/// m_displayOffset scaled by 4/3, with y negated in SetFromLeftUpper and
		/// SetDisplayOffsetObj because the Image is anchored top-left and positive anchored y
		/// points up; e.g. (30, 60) gives (40, -80).
		/// </summary>
		private Vector2			m_displayOffsetObj;
	
		/// <summary>
		/// Neutral defaults: scale 1, no rotation, colour coefficients of 1 on every channel, no
		/// texture and no bound Image.
		/// </summary>
		public Sprite2dEffectArg()
		{
			effectType				= 0;
			m_visible				= false;
			parent					= null;
			m_size			= 1.0f;
			m_rotation				= 0;
			m_colorCoeff			= new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );
			m_effectVal				= 1.0f;
			m_faceCenter			= 0.0f;

			m_texture				= null;
			children.Clear();
			m_image					= null;
		}

		/// <summary>
		/// Applies the same defaults, then records the geometry through Set; no Image is bound
		/// here.
		/// </summary>
		public Sprite2dEffectArg( Vector2 displayOffset, Vector2 sizeInDisplay,
								  Vector2 textureOffset, Vector2 sizeInTexture,
								  ResourceManager.ResTextureList texture,
								  SpriteType type = SpriteType.k_SpriteTypeSingle )
		{
			effectType				= 0;
			m_visible				= false;
			parent					= null;
			m_size					= 1.0f;
			m_rotation				= 0;
			m_colorCoeff			= new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );
			m_effectVal				= 1.0f;
			children.Clear();
			m_image					= null;
			m_faceCenter			= 0.0f;
			Set( displayOffset, sizeInDisplay, textureOffset, sizeInTexture, texture, SpriteType.k_SpriteTypeSingle );
		}

		/// <summary>
		/// Only stores the values and does not update m_image; here m_displayOffsetObj keeps the
		/// sign of y, e.g. (30, 60) gives (40, 80).
		/// </summary>
		public void	Set( Vector2 displayOffset, Vector2 sizeInDisplay, Vector2 textureOffset, Vector2 sizeInTexture, ResourceManager.ResTextureList texture, SpriteType type = SpriteType.k_SpriteTypeSingle )
		{
			m_type					= type;
			m_displayOffset			= displayOffset;
			m_displayOffsetObj		= new Vector2( m_displayOffset.x / 3 * 4, m_displayOffset.y / 3 * 4 );
			m_sizeInDisplay			= sizeInDisplay;
			m_textureOffset			= textureOffset;
			m_sizeInTexture			= sizeInTexture;
			m_texture				= texture;
		}

		/// <summary>
		/// Has no setup work and returns 1.
		/// </summary>
		public int Initialize()
		{
			return 1;
		}

		// 左上が原点のタイプ指定版
		public void SetFromLeftUpper(int textureType, float displayX, float displayY, float textureX, float textureY, float textureWidth, float textureHeight, ResourceManager.ResTextureList texture, 
			SpriteType type = SpriteType.k_SpriteTypeSingle, Material material = null)
		{
			// Coordinates are measured with y going down from the top-left; the display size is
			// set equal to the texture region size, so the sprite is shown unscaled.
			m_type					= type;
			m_texture				= texture;
			m_displayOffset			= new Vector2( displayX, displayY );
			m_displayOffsetObj		= new Vector2( m_displayOffset.x / 3 * 4, m_displayOffset.y / 3 * 4 * -1);
			m_sizeInDisplay			= new Vector2( textureWidth, textureHeight );
			m_textureOffset			= new Vector2( textureX, textureY );
			m_sizeInTexture			= new Vector2( textureWidth, textureHeight );

			// UIImageを取得
			Image image = gameObject.GetComponent<Image>();

			// Converts the region's top-down y to bottom-up for Sprite.Create; e.g. texture height
			// 256, textureY 16, height 32 gives 256 - (16 + 32) = 208.
			float y = m_texture.texture.height - (m_textureOffset.y + m_sizeInTexture.y);
			
			m_textureOffset = new Vector2(m_textureOffset.x, y);
			
			image.material = material;
			// A sprite pivot of (0, 1) puts the sprite's origin at its top-left corner, matching
			// the RectTransform pivot set below.
			image.sprite = Sprite.Create(m_texture.texture, new Rect(m_textureOffset, m_sizeInTexture), new Vector2(0, 1.0f));
			
			image.rectTransform.sizeDelta = m_sizeInDisplay; // 表示サイズ
			// Anchors and pivot at the top-left corner make anchoredPosition3D the offset of the
			// image's top-left from the parent's top-left.
			image.rectTransform.anchorMax = new Vector2( 0, 1.0f );
			image.rectTransform.anchorMin = new Vector2( 0, 1.0f );
			image.rectTransform.pivot = new Vector2( 0, 1.0f );
			image.rectTransform.anchoredPosition3D = m_displayOffsetObj;
			image.rectTransform.localScale = Vector3.one;

			// Binding m_image here is what lets every later setter that checks for null take
			// effect.
			m_image = image;
		}
	
		/// <summary>
		/// Shows the whole texture at display, taking its size from userInfo.size; a null texture
		/// leaves all state unchanged.
		/// </summary>
		public void SetFromLeftUpper( int textureType, Vector2 display, ResourceManager.ResTextureList texture, Material material )
		{
			if ( texture != null )
			{
				Vector2 sizeInTexture	= texture.userInfo.size;
				SetFromLeftUpper( textureType, display.x, display.y, 0, 0, sizeInTexture.x, sizeInTexture.y, texture, SpriteType.k_SpriteTypeSingle, material );
			}
		}

		// 中央が原点のタイプ指定版
		public void	SetFromCenter( float displayX, float displayY, float width, float height, ResourceManager.ResTextureList texture, SpriteType type = SpriteType.k_SpriteTypeSingle )
		{
			// Unlike SetFromLeftUpper, this creates no Sprite and does not bind m_image, so the
			// Image is not changed unless one is already bound.
			m_type					= type;
			m_texture				= texture;
			Vector2 sizeInTexture	= texture.userInfo.size;
			// Converts the centre to the stored top-left; e.g. centre (100, 100) with width 40 and
			// height 20 gives (80, 90).
			m_displayOffset			= new Vector2( displayX - width / 2, displayY - height / 2 );
			SetDisplayOffsetObj();
			m_sizeInDisplay			= new Vector2( width, height );
			m_textureOffset			= new Vector2( 0, 0 );
			m_sizeInTexture			= new Vector2( sizeInTexture.x, sizeInTexture.x ); // 正方形のテクスチャが前提
		}

		/// <summary>
		/// Reuses the current m_textureOffset and m_sizeInTexture as the region, so the new texture
		/// must cover it; m_image must already be bound, as it is read without a null check.
		/// </summary>
		public void	ChangeUITexture( ResourceManager.ResTextureList texture )
		{
			m_texture				= texture;
			
			float alpha = m_image.color.a;
			m_image.color = new Color( m_image.color.r, m_image.color.g, m_image.color.b, 0 );		// 描画タイミング関係で、画像が一瞬だけ描画されないよう、しばしNonActiveに
			
			m_image.sprite = Sprite.Create(m_texture.texture, new Rect(m_textureOffset, m_sizeInTexture), new Vector2(0, 1.0f));
			
			m_image.color = new Color( m_image.color.r, m_image.color.g, m_image.color.b, alpha );		// 元に戻す
			
		}


		// 中央が原点のタイプ指定版
		public void SetFromCenter(Vector2 display, ResourceManager.ResTextureList texture )
		{
			// Passes the texture's full size as width and height, so the sprite is centred on
			// display at its natural size.
			Vector2 sizeInTexture = texture.userInfo.size;
			SetFromCenter( display.x, display.y, sizeInTexture.x, sizeInTexture.y, texture, SpriteType.k_SpriteTypeSingle );
		}
	
		/// <summary>
		/// Returns the absolute top-left by recursing to the root and scaling each local offset by
		/// GetSize; e.g. a root at (10, 10) with m_size 2 and a child offset (5, 0) gives (20, 10).
		/// </summary>
		public Vector2 GetPosition()
		{
			if ( parent == null ) return m_displayOffset;
			else return parent.GetPosition() + m_displayOffset * GetSize();
		}

		/// <summary>
		/// A child reports its direct parent's m_size, not its own value and not a product over the
		/// whole chain.
		/// </summary>
		public float GetSize()
		{
			if ( parent == null ) return m_size;
			else return parent.m_size;
		}

		/// <summary>
		/// Adds half of the scaled display size to the top-left; SetCenterPosition performs the
		/// inverse.
		/// </summary>
		public Vector2 GetCenterPosition() 
		{
			return GetPosition() + m_sizeInDisplay * GraphicsContext.m_textureRatio * GetSize() / 2;
		}

		public void SetCenterPosition( Vector2 centerPosition ) 
		{
			if ( parent == null )
			{
				// Without a parent the offset is absolute, so the scaled half size is simply
				// subtracted from the centre.
				m_displayOffset = centerPosition - m_sizeInDisplay * GraphicsContext.m_textureRatio * GetSize() / 2;
				SetDisplayOffsetObj();
			}
			else
			{
				// m_displayOffset is divided by GetSize here, since GetPosition multiplies
				// by it, so the two round-trip for any parent size.
				m_displayOffset = ( centerPosition - parent.GetPosition() - m_sizeInDisplay * GraphicsContext.m_textureRatio * GetSize() / 2 ) / GetSize();
				SetDisplayOffsetObj();
			}
		}
	
		//----visible----
		public void	UnvisibleWithChild()
		{
			// Acts only on a sprite currently marked visible and descends only into visible
			// children, so a hidden child's subtree is not visited.
			if ( m_visible )
			{
				m_visible = false;
				if ( children.Count > 0 )
				{
					foreach ( Sprite2dEffectArg	child in children )
					{
						if ( child.m_visible )
						{
							child.UnvisibleWithChild();
						}
					}
				}

				// Runs after the children have been processed; m_visible is false by now, so this
				// deactivates the object.
				gameObject.SetActive(m_visible);
			}
		}

		public void SetVisible(bool visible)
		{
			// Affects this GameObject and flag only; the children list is not visited.
			gameObject.SetActive(visible);
			m_visible = visible;
		}

		public bool	GetVisible()
		{
			return m_visible;
		}

		//----offsetInDIsplay----
		public void SetDisplayOffsetX(float offsetX )
		{
			m_displayOffset.x = offsetX;
			SetDisplayOffsetObj();
		}

		public void SetDisplayOffsetY(float offsetY )
		{
			m_displayOffset.y = offsetY;
			SetDisplayOffsetObj();
		}

		public void SetDisplayOffset(Vector2 offset )
		{
			m_displayOffset = offset;
			SetDisplayOffsetObj();
		}

		public Vector2 GetDisplayOffset()
		{
			return m_displayOffset;
		}


		/// <summary>
		/// Recomputes the Image position from m_displayOffset; with no bound Image it does nothing,
		/// so m_displayOffsetObj keeps its last value.
		/// </summary>
		private void SetDisplayOffsetObj()
		{
			if (m_image != null)
			{
				m_displayOffsetObj = new Vector2(m_displayOffset.x / 3 * 4, m_displayOffset.y / 3 * 4 * -1);
				m_image.rectTransform.anchoredPosition3D = m_displayOffsetObj;

			}
		}

		public Vector2 GetDisplayOffsetObj()
		{
			return m_displayOffsetObj;
		}

		//----sizeInDIsplay----
		public void	SetSizeInDisplayX( float x )
		{
			m_sizeInDisplay.x = x;
			SetSizeInDisplayObj();
		}

		public void	SetSizeInDisplayY( float y )
		{
			m_sizeInDisplay.y = y;
			SetSizeInDisplayObj();
		}

		public void	SetSizeInDisplay( Vector2 size )
		{
			m_sizeInDisplay = size;
			SetSizeInDisplayObj();
		}

		public void SetSizeInDisplayObj()
		{
			if (m_image != null)
			{
				// m_size is applied separately as localScale, so this is the unscaled size.
				m_image.rectTransform.sizeDelta = m_sizeInDisplay; // 表示サイズ
			}
		}

		public Vector2	GetSizeInDisplay()
		{
			return m_sizeInDisplay;
		}

		//----sizeInTexture----
		public void	SetSizeInTextureX( float x )
		{
			m_sizeInTexture.x = x;
			SetSizeInTextureObj();
		}

		public void	SetSizeInTextureY( float y )
		{
			m_sizeInTexture.y = y;
			SetSizeInTextureObj();
		}

		/// <summary>
		/// Only stores the size; the Sprite is rebuilt from it by ChangePackedTexture or
		/// ChangeUITexture.
		/// </summary>
		public void	SetSizeInTexture( Vector2 size )
		{
			m_sizeInTexture = size;
			SetSizeInTextureObj();
		}

		private void SetSizeInTextureObj()
		{
			if (m_image != null)
			{
			}
		}

		public Vector2	GetSizeInTexture()
		{
			return m_sizeInTexture;
		}

		public void SetTextureOffset( Vector2 texOffset )
		{
			SetTextureOffset( texOffset, m_sizeInTexture.y );
		}

		/// <summary>
		/// Takes a top-down y and stores it bottom-up, as SetFromLeftUpper does; the one-argument
		/// overload uses the current region height, m_texture must be set, and the Sprite is not
		/// rebuilt until ChangePackedTexture.
		/// </summary>
		public void SetTextureOffset( Vector2 texOffset, float sizeInTextureY )
		{
			float y = m_texture.texture.height - (texOffset.y + sizeInTextureY);

			m_textureOffset = new Vector2( texOffset.x, y );
		}
		public void SetTextureOffsetX( float x )
		{
			// m_textureOffset.y is already bottom-based, so it is kept as it is.
			float y = m_textureOffset.y;

			m_textureOffset = new Vector2( x, y );
		}

		public Vector2	GetTextureOffset()
		{
			return m_textureOffset;
		}

		/// <summary>
		/// Rebuilds the Sprite from m_texture with the current offset and size, making earlier
		/// texture-region changes visible.
		/// </summary>
		public void	ChangePackedTexture()
		{
			if (m_image != null)
			{
				m_image.sprite = Sprite.Create(m_texture.texture, new Rect(m_textureOffset, m_sizeInTexture), new Vector2(0, 1.0f));
			}
		}

		public void	SetSize( float size ) 
		{
			m_size		= size;
	    	SetSizeObj();
		}

		private void SetSizeObj()
		{
			if (m_image != null)
			{
				float s = m_size;
				// Scales x and y by m_size while keeping z at 1.
				m_image.rectTransform.localScale = new Vector3(s, s, 1.0f);
			}
		}

		/// <summary>
		/// Sets sizeDelta directly without updating m_sizeInDisplay, so GetSizeInDisplay and
		/// GetCenterPosition still use the stored size.
		/// </summary>
		public void	SetSize( Vector2 size )	{ 
			if (m_image != null)
			{
				m_image.rectTransform.sizeDelta = size;
			}
		}

		//----colorCoeff----
		public void SetColorCoeff( Vector4 color )
		{
			m_colorCoeff	= color;
			SetColorCoeffObj();
		}

		public void	SetColorCoeffR( float r )
		{
			m_colorCoeff.x	= r;
			SetColorCoeffObj();
		}

		public void	SetColorCoeffG( float g )
		{
			m_colorCoeff.y	= g;
			SetColorCoeffObj();
		}

		public void	SetColorCoeffB( float b )
		{
			m_colorCoeff.z	= b;
			SetColorCoeffObj();	
		}

		public void	SetColorCoeffA( float a )
		{
			m_colorCoeff.w	= a;
			SetColorCoeffObj();
		}

		private void SetColorCoeffObj()
		{
			if (m_image != null)
			{
				// Vector4 converts to Color as r, g, b, a from x, y, z, w.
				m_image.color = m_colorCoeff;
				if (children.Count > 0)
				{
					foreach (Sprite2dEffectArg child in children)
					{
						// Replaces the child's own coefficients with these; a child with a bound
						// Image passes them on to its own children in turn.
						child.SetColorCoeff(m_colorCoeff);
					}
				}
			}
		}

		public Vector4	GetColorCoeff()
		{
			return m_colorCoeff;
		}

		//-------以下コンポーネントを取得するためのメソッド---------

		//----Image----
		public Image	GetImage()
		{
			return m_image;
		}
	
		/// <summary>
		/// Reads through m_image without a check, so SetFromLeftUpper must have run first.
		/// </summary>
		public RectTransform GetRectTransform()
		{
			return m_image.rectTransform;
		}
		
		public void	SetRaycastTarget(bool enable)
		{
			if (m_image != null)
			{
				m_image.raycastTarget = enable;
			}
		}

		//----imageGauge----
		public void	InitImageGauge()
		{
			if ( m_image == null )
			{
				return;
			}
			// Turns the Image into a horizontal fill from the left edge, which SetImageGauge then
			// drives through fillAmount.
			m_image.type		= Image.Type.Filled;
			m_image.fillMethod	= Image.FillMethod.Horizontal;
			m_image.fillOrigin	= 0;
		}

		// 0～1
		public void	SetImageGauge( float tw )
		{
			if ( m_image == null )
			{
				return;
			}
			m_image.fillAmount	= tw;
		}

		//----rotate----
		public void	SetRotate( float _rot ) {
			if ( m_image == null )
			{
				return;
			}
			if ( m_image.rectTransform.pivot.x != 0.5f && m_image.rectTransform.pivot.y != 0.5f )
			{
				// Moving the pivot to the centre would shift the image, so the position moves by
				// half of m_sizeInTexture, right on x and down on negative y; e.g. (40, -80) with
				// size 32x32 becomes (56, -96).
				m_image.rectTransform.pivot = new Vector2( 0.5f, 0.5f );
				m_image.rectTransform.anchoredPosition3D = new Vector2( m_displayOffsetObj.x + m_sizeInTexture.x / 2, m_displayOffsetObj.y - m_sizeInTexture.y / 2 );
			}
			m_rotation = _rot;
			// The rotation is set absolutely, so repeated calls do not accumulate and m_rotation
			// matches the shown angle.
			m_image.rectTransform.localEulerAngles = new Vector3( 0, 0, m_rotation );
		} 

		public float GetRotation()
		{
			return m_rotation;
		}	
	
		//---------------finalize-------------------
		public int	MyFinalize()
		{
			if ( m_image != null )
			{
				// Destroys the GameObject holding the Image, which is this component's own object
				// when m_image came from SetFromLeftUpper; Unity completes the destruction after
				// the current frame's update.
				Destroy(m_image.gameObject);
				m_image = null;
			}

			return 1;
		}
	}
}
