/*
 * Plain data structs for image layout. PackedTexture gives a region's offset and size within a
 * texture, plus named child points and a face centre value. A MemEventData is a named list of
 * MemSceneData scenes, and each scene lists the MemImg entries placed in it. The overloaded
 * constructors let trailing fields be left out, and those fields are filled with zero vectors.
 */
using System.Collections.Generic;

using UnityEngine;
using resource;
using systemService.saveData;

#pragma warning disable 0169
#pragma warning disable 0649

namespace config {
	public struct PackedTexture {
		public Vector2 m_textureOffset;
		public Vector2 m_sizeInTexture;
		public Dictionary<string, Vector2> m_child;
		public float m_faceCenter;

		/// <summary>
		/// m_child is stored by reference, so the caller's dictionary is shared with this struct
		/// rather than copied.
		/// </summary>
		public PackedTexture(Vector2 _offset, Vector2 _size, Dictionary<string, Vector2> _child, float _center) {
			m_textureOffset = _offset;
			m_sizeInTexture = _size;
			m_child = _child;
			m_faceCenter = _center;
		}
	}

	public struct MemImg {
		public string imgName;
		public memImgType type;
		public Vector2 setPos;
		public Vector4 clipPos;

		public MemImg(string _img, memImgType _type) {
			imgName = _img;
			type = _type;
			setPos = Vector2.zero;
			clipPos = Vector4.zero;
		}
		public MemImg(string _img, memImgType _type, Vector2 _set) {
			imgName = _img;
			type = _type;
			setPos = _set;
			clipPos = Vector4.zero;
		}
		public MemImg(string _img, memImgType _type, Vector2 _set, Vector4 _clip) {
			imgName = _img;
			type = _type;
			setPos = _set;
			clipPos = _clip;
		}
	}

	public struct MemSceneData {
		public memSceneType type;
		public List<MemImg> images;
		public Vector2 size;
		public Vector4 clipPos;


		/// <summary>
		/// The images list is kept by reference, so later changes to the caller's list show up in
		/// the scene.
		/// </summary>
		public MemSceneData(memSceneType _type, List<MemImg> _img) {
			type = _type;
			images = _img;
			size = Vector2.zero;
			clipPos = Vector4.zero;
		}
		public MemSceneData(memSceneType _type, List<MemImg> _img, Vector2 _size) {
			type = _type;
			images = _img;
			size = _size;
			clipPos = Vector4.zero;
		}
		public MemSceneData(memSceneType _type, List<MemImg> _img, Vector2 _size, Vector4 _clip) {
			type = _type;
			images = _img;
			size = _size;
			clipPos = _clip;
		}
	}

	public struct MemEventData {
		public string memName;
		public List<MemSceneData> scenes;


		public MemEventData(string _name, List<MemSceneData> _scene) {
			memName = _name;
			scenes = _scene;
		}
	}
}
