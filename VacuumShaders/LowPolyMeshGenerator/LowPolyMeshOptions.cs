/*
 * Serializable settings for building a low-poly mesh from up to two named textures and an optional
 * vertex colour. For each texture they hold mipmap and blur options, and they also hold how the
 * second texture blends in, where alpha comes from, and whether sub-materials are merged or meshes
 * combined. Reset sets the defaults. The copy constructor copies a source while trimming the name
 * strings and clamping every ranged number.
 */
using UnityEngine;

namespace VacuumShaders.LowPolyMeshGenerator
{
  [System.Serializable]
  public class LowPolyMeshOptions
  {
    // Sampling
    public enum SAMPLING_TYPE
    {
      Hard,
      Smooth,
    }
    public SAMPLING_TYPE samplingType;

    // Color
    public bool includeVertexColor;
    public string colorName;

    // 1st Texture
    public string texture_1_Name;

    public bool texture_1_useMipmap;
    [Range(0, 1)]
    public float texture_1_mipmapBias;

    public bool texture_1_useBlur;

    [Range(1, 64)]
    public int texture_1_blurAmount;

    [Range(0, 5)]
    public int texture_1_blurDownSample;

    // 2nd Texture
    public string texture_2_Name;

    public enum BLEND_TYPE
    {
      Add,
      Multiply,
      Decal,
      Detail,
      MainTextureAlpha,
      MainTextureAlphaInvert,
      SecondTextureAlpha,
      SecondTextureAlphaInvert,
      VertexColorAlpha,
      VertexColorAlphaInvert,
    }
    public BLEND_TYPE texture_2_blendType;

    public bool texture_2_useMipmap;
    [Range(0, 1)]
    public float texture_2_mipmapBias;

    public bool texture_2_useBlur;

    [Range(1, 64)]
    public int texture_2_blurAmount;

    [Range(0, 5)]
    public int texture_2_blurDownSample;

    // Alpha
    public enum ALPHA
    {
      MainTextureAlpha,
      MainTextureAlphaInvert,
      One,
      Zero,
      SeconTextureAlpha,
      SeconTextureAlphaInvert,
      BlendAdd,
      BlendMultiply,
      BlendDecal,
      VertexAlpha,
      VertexAlphaInvert
    }
    public ALPHA alpha;

    // Mesh options
    public bool mergeSubMaterials;
    public bool combineMeshes;

    //===================================== FUNCTIONS
    public LowPolyMeshOptions()
    {
      Reset();
    }

    /// <summary>
    /// A null source yields the defaults. Otherwise the source's three name strings must not be
    /// null, because Trim is called on each of them. A source that went through Reset always meets
    /// this, since Reset gives every name a non-null value.
    /// </summary>
    public LowPolyMeshOptions(LowPolyMeshOptions _right)
    {
      if (_right == null) { Reset(); return; }

      // Sampling
      samplingType = _right.samplingType;

      // Sample color
      includeVertexColor = _right.includeVertexColor;
      colorName = _right.colorName.Trim();

      // Sample 1st texture
      texture_1_Name = _right.texture_1_Name.Trim();

      texture_1_useMipmap = _right.texture_1_useMipmap;
      // Clamped to the same limits as the Range attribute, because that attribute only constrains
      // editing in the inspector.
      texture_1_mipmapBias = Mathf.Clamp(_right.texture_1_mipmapBias, 0, 1);

      texture_1_useBlur = _right.texture_1_useBlur;
      texture_1_blurAmount = Mathf.Clamp(_right.texture_1_blurAmount, 1, 64);
      texture_1_blurDownSample = Mathf.Clamp(_right.texture_1_blurDownSample, 0, 5);

      // Sample 2nd texture
      texture_2_Name = _right.texture_2_Name.Trim();
      // Enum values are copied without checks, unlike the numeric fields.
      texture_2_blendType = _right.texture_2_blendType;

      texture_2_useMipmap = _right.texture_2_useMipmap;
      texture_2_mipmapBias = Mathf.Clamp(_right.texture_2_mipmapBias, 0, 1);

      texture_2_useBlur = _right.texture_2_useBlur;
      texture_2_blurAmount = Mathf.Clamp(_right.texture_2_blurAmount, 1, 64);
      texture_2_blurDownSample = Mathf.Clamp(_right.texture_2_blurDownSample, 0, 5);

      // Sample alpha
      alpha = _right.alpha;

      // Mesh options
      mergeSubMaterials = _right.mergeSubMaterials;
      combineMeshes = _right.combineMeshes;
    }

    /// <summary>
    /// Defaults are smooth sampling, no vertex colour, the first texture named _MainTex, no second
    /// texture name with Multiply blending, alpha from the main texture, sub-materials merged and
    /// meshes not combined.
    /// </summary>
    public void Reset()
    {
      // Sampling
      samplingType = SAMPLING_TYPE.Smooth;

      // Sample color
      includeVertexColor = false;
      colorName = string.Empty;

      // Sample 1st texture
      texture_1_Name = "_MainTex";

      texture_1_useMipmap = false;
      texture_1_mipmapBias = 0;

      texture_1_useBlur = false;
      // A blur amount of 1 and a downsample of 0 are the lower ends of their ranges, so Reset
      // leaves every ranged field inside the limits that the copy constructor enforces.
      texture_1_blurAmount = 1;
      texture_1_blurDownSample = 0;

      // Sample 2nd texture
      texture_2_Name = string.Empty;
      texture_2_blendType = BLEND_TYPE.Multiply;

      texture_2_useMipmap = false;
      texture_2_mipmapBias = 0;

      texture_2_useBlur = false;
      texture_2_blurAmount = 1;
      texture_2_blurDownSample = 0;

      // Sample alpha
      alpha = ALPHA.MainTextureAlpha;

      // Mesh options
      mergeSubMaterials = true;
      combineMeshes = false;
    }
  }
}
