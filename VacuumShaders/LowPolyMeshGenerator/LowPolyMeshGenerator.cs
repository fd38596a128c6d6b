/*
 * Converts one renderer's mesh, a group of child meshes, or a terrain into new meshes in which
 * every triangle has its own three vertices, and bakes material tint, up to two textures and
 * terrain splat layers into those vertices' colours. Each public entry point first stores its
 * inputs in shared static fields. It then runs a check pass (CheckForMeshErrors or
 * CheckForTerrainErrors), which fills the report lists, drops features that cannot work and
 * prepares the textures. Generation then reads those same fields. Cleanup clears everything,
 * including the progress callback. Because all of this state is static, conversions must run one
 * after another, and the callback must be set again before each call.
 */
namespace VacuumShaders.LowPolyMeshGenerator
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Every member is static. The fields below live only for one conversion: the check pass writes
    /// them, the generation step reads them, and Cleanup resets them.
    /// </summary>
    public static class LowPolyMeshGenerator
    {
        /// <summary>
        /// The upper bound on the vertex count of a generated mesh. It is compared with the
        /// flattened vertex count of a single mesh, the summed flattened count of meshes to combine,
        /// and the per-chunk vertex count of a terrain.
        /// </summary>
        private static int maxVertexCount = 65000;
        /// <summary>
        /// Progress reporter that receives a label and a fraction from 0 to 1. Cleanup sets it back
        /// to null, so callers must assign it again before every conversion.
        /// </summary>
        public static ProgressFunction callback;
        /// <summary>
        /// The colour written to all three corners of a triangle whose submesh has nothing to bake.
        /// </summary>
        private static Color defaultColor = Color.white;
        /// <summary>
        /// A 2×2 white texture created on first use by CreateDefaultTexture. It stands in for splat
        /// layers that have no texture, and Cleanup destroys it.
        /// </summary>
        private static Texture2D defaultWhiteTexture = null;
        /// <summary>
        /// The renderer being converted. Only the mesh path sets it; CheckForMeshErrors reads it
        /// for its components and name.
        /// </summary>
        private static Renderer renderer;
        private static Terrain terrain;
        /// <summary>
        /// The mesh taken from the renderer's MeshFilter or SkinnedMeshRenderer during the check
        /// pass, then flattened by GenerateLowPoly.
        /// </summary>
        private static Mesh origMesh;
        /// <summary>
        /// Tint colour for each material slot. An entry is only read when perSubMeshData marks
        /// tintColor for that slot.
        /// </summary>
        private static Color[] tintColors;
        /// <summary>
        /// Holds one entry per material slot. A slot that owns a distinct usable texture stores it
        /// at its own index; failed or duplicate slots store null. Samplers reach the right texture
        /// through mainTexturesIDs.
        /// </summary>
        private static Texture2D[] mainTextures;
        private static Vector2[] mainTextures_Scale;
        private static Vector2[] mainTextures_Offset;
        /// <summary>
        /// For each submesh, the index into mainTextures, mainTextures_Scale and
        /// mainTextures_Offset of the texture, tiling and offset it should sample.
        /// </summary>
        private static int[] mainTexturesIDs;
        /// <summary>
        /// The second texture set, laid out exactly like the main one: one entry per slot, with
        /// secondTexturesIDs redirecting duplicates.
        /// </summary>
        private static Texture2D[] secondTextures;
        private static Vector2[] secondTextures_Scale;
        private static Vector2[] secondTextures_Offset;
        private static int[] secondTexturesIDs;
        /// <summary>
        /// Per-slot flags (tintColor, mainTexture, secondTexture) that tell GenerateLowPoly which
        /// layers to bake for each submesh. The check pass starts every flag off and switches a
        /// flag on only when that layer is usable.
        /// </summary>
        private static PerSubMeshData[] perSubMeshData;
        /// <summary>
        /// A temporary GameObject that remembers the terrain's position, rotation and scale while
        /// the terrain sits at the origin. Cleanup destroys it.
        /// </summary>
        private static Transform terrainOriginalTransform;
        /// <summary>
        /// Texture2D copies made from procedural material outputs. They are kept here so Cleanup
        /// can destroy them.
        /// </summary>
        private static List<Texture2D> proceduralTextures;
        /// <summary>
        /// One texture per terrain splat layer, possibly replaced by a reduced or blurred copy,
        /// with matching tile size and offset in the next two arrays.
        /// </summary>
        private static Texture2D[] splatmaps;
        private static Vector2[] splatmapSize;
        private static Vector2[] splatmapOffset;
        private static LowPolyTerrainOptions lowPolyTerrainOptions;
        private static LowPolyMeshOptions lowPolyMeshOptions;
        /// <summary>
        /// Human-readable report lines. They run parallel in spirit to buildInfo, but the two lists
        /// need not have equal lengths, because some warnings add only a text line.
        /// </summary>
        private static List<string> buildInfoFull;
        private static List<CONVERTION_INFO> buildInfo;

        /// <summary>
        /// Pre-checks whether the children of _parent could be merged into one mesh. It returns the
        /// first problem found, in this order: null parent, any skinned mesh, no mesh filters, a
        /// filter with no mesh, then too many vertices in total.
        /// </summary>
        public static COMBINE_INFO CanBeMeshesCombined(Transform _parent)
        {
            if (_parent == null)
            {
                return COMBINE_INFO.ParentIsNull;
            }
            // Inactive children count too (the true argument), so even one disabled
            // SkinnedMeshRenderer anywhere under the parent blocks combining.
            if (_parent.GetComponentsInChildren<SkinnedMeshRenderer>(true).Length != 0)
            {
                return COMBINE_INFO.SkinnedMeshesCannotCombine;
            }
            // Also includes inactive children, unlike the Renderer search in
            // GenerateLowPolyMeshesAndThenCombine.
            MeshFilter[] meshFilters = _parent.GetComponentsInChildren<MeshFilter>(true);
            if ((meshFilters == null) || (meshFilters.Length == 0))
            {
                return COMBINE_INFO.NoMeshData;
            }
            for (int i = 0; i < meshFilters.Length; i++)
            {
                if (meshFilters[i].sharedMesh == null)
                {
                    return COMBINE_INFO.SomeMeshesAreNull;
                }
            }
            // Sums the flattened vertex counts (one per triangle index) of the source meshes. For
            // example, 30,000 + 20,000 + 16,000 = 66,000 is above 65,000 and returns
            // VertexCountLimitExceeded.
            int totalVertexCount = 0;
            for (int j = 0; j < meshFilters.Length; j++)
            {
                totalVertexCount += meshFilters[j].sharedMesh.triangles.Length;
            }
            if (totalVertexCount > maxVertexCount)
            {
                return COMBINE_INFO.VertexCountLimitExceeded;
            }
            return COMBINE_INFO.OK;
        }

        /// <summary>
        /// Validates renderer, mesh, materials and textures for a mesh conversion and prepares
        /// everything GenerateLowPoly reads. Missing components, a null or unreadable mesh, or too
        /// many vertices return a blocking code immediately. Problems with materials, textures or
        /// vertex colours only add report entries and switch the affected feature off on
        /// lowPolyMeshOptions or perSubMeshData. The method then carries on and finally returns Ok.
        /// </summary>
        private static CONVERTION_INFO CheckForMeshErrors()
        {
            // Fresh report lists for every run. The public entry point copies them into its out
            // arrays right after this method returns.
            buildInfo = new List<CONVERTION_INFO>();
            buildInfoFull = new List<string>();
            if (renderer == null)
            {
                buildInfo.Add(CONVERTION_INFO.Renderer_Is_Not_Valid);
                buildInfoFull.Add("Renderer is null.");
                return CONVERTION_INFO.Renderer_Is_Not_Valid;
            }
            else
            {
                // The renderer must come with either a MeshFilter or a SkinnedMeshRenderer on the
                // same GameObject. When both exist, the MeshFilter wins.
                MeshFilter meshFilter = renderer.GetComponent<MeshFilter>();
                MeshRenderer meshRenderer = renderer.GetComponent<MeshRenderer>();
                SkinnedMeshRenderer skinnedMeshRenderer = renderer.GetComponent<SkinnedMeshRenderer>();
                if ((meshFilter == null) && (skinnedMeshRenderer == null))
                {
                    buildInfo.Add(CONVERTION_INFO.Renderer_Is_Not_Valid);
                    buildInfoFull.Add("(" + renderer.name + ") has no component for mesh rendering.");
                    return CONVERTION_INFO.Renderer_Is_Not_Valid;
                }
                if (meshFilter != null)
                {
                    origMesh = meshFilter.sharedMesh;
                    if (origMesh == null)
                    {
                        buildInfo.Add(CONVERTION_INFO.Mesh_Is_Null);
                        buildInfoFull.Add("(" + renderer.name + ") has no mesh.");
                        return CONVERTION_INFO.Mesh_Is_Null;
                    }
                    // A MeshFilter alone is not enough; the same object also needs a MeshRenderer,
                    // because the materials are read from it.
                    if (meshRenderer == null)
                    {
                        buildInfo.Add(CONVERTION_INFO.Renderer_Is_Not_Valid);
                        buildInfoFull.Add("(" + renderer.name + ") has no MeshRenderer component");
                        return CONVERTION_INFO.Renderer_Is_Not_Valid;
                    }
                }
                else if (skinnedMeshRenderer != null)
                {
                    origMesh = skinnedMeshRenderer.sharedMesh;
                    if (origMesh == null)
                    {
                        buildInfo.Add(CONVERTION_INFO.Mesh_Is_Null);
                        buildInfoFull.Add("(" + renderer.name + ") has no mesh");
                        return CONVERTION_INFO.Mesh_Is_Null;
                    }
                }
                // Every later step reads vertices, triangles, UVs and colours from this mesh, so a
                // mesh that is not CPU-readable stops the run here.
                if (!origMesh.isReadable)
                {
                    buildInfo.Add(CONVERTION_INFO.Mesh_Is_Not_Readable);
                    buildInfoFull.Add("(" + renderer.name + ") mesh is not readable.");
                    return CONVERTION_INFO.Mesh_Is_Not_Readable;
                }
                // Flattening gives every triangle corner its own vertex, so the new vertex count
                // equals the triangle index count. For example, 25,000 triangles produce 75,000
                // indices, which exceeds 65,000 and blocks the conversion.
                if (origMesh.triangles.Length > maxVertexCount)
                {
                    buildInfo.Add(CONVERTION_INFO.Vertex_Count_Limit_21666_Exceeded);
                    buildInfoFull.Add("(" + renderer.name + ") mesh can not be flattened bacause its vertex count will be more than 65,000");
                    return CONVERTION_INFO.Vertex_Count_Limit_21666_Exceeded;
                }
                Material[] rendererSharedMaterials = null;
                if (meshRenderer != null)
                {
                    rendererSharedMaterials = meshRenderer.sharedMaterials;
                }
                else if (skinnedMeshRenderer != null)
                {
                    rendererSharedMaterials = skinnedMeshRenderer.sharedMaterials;
                }
                // With no material array, the options are dropped. All baking below is then
                // skipped, and each triangle ends up in defaultColor.
                if (rendererSharedMaterials == null)
                {
                    buildInfo.Add(CONVERTION_INFO.Material_Is_Null);
                    buildInfoFull.Add("(" + renderer.name + ") has no materials");
                    lowPolyMeshOptions = null;
                }
                else
                {
                    // Surplus materials are cut off. For example, 4 materials on a 2-submesh mesh
                    // keep only materials 0 and 1, so material slot k always matches submesh k.
                    if (rendererSharedMaterials.Length > origMesh.subMeshCount)
                    {
                        buildInfoFull.Add(string.Concat(new object[] { "(", renderer.name, ") has more materials (", rendererSharedMaterials.Length, ") than subsets (", origMesh.subMeshCount, "). Shrinked material array will be used." }));
                        Material[] shrunkMaterials = new Material[origMesh.subMeshCount];
                        for (int i = 0; i < origMesh.subMeshCount; i++)
                        {
                            shrunkMaterials[i] = rendererSharedMaterials[i];
                        }
                        rendererSharedMaterials = shrunkMaterials;
                    }
                    else if (origMesh.subMeshCount > rendererSharedMaterials.Length)
                    {
                        buildInfoFull.Add(string.Concat(new object[] { "(", renderer.name, ") has more submeshes (", origMesh.subMeshCount, ") than shared materials (", rendererSharedMaterials.Length, ")." }));
                        // Missing materials are filled with the last one. For example, 3 submeshes
                        // with materials [A] become [A, A, A].
                        Material[] extendedMaterials = new Material[origMesh.subMeshCount];
                        rendererSharedMaterials.CopyTo(extendedMaterials, 0);
                        for (int j = rendererSharedMaterials.Length; j < origMesh.subMeshCount; j++)
                        {
                            extendedMaterials[j] = rendererSharedMaterials[rendererSharedMaterials.Length - 1];
                        }
                        rendererSharedMaterials = extendedMaterials;
                    }
                    // One flag set per material slot. After the reshaping above, this equals the
                    // submesh count, so GenerateLowPoly can index it by submesh.
                    perSubMeshData = new PerSubMeshData[rendererSharedMaterials.Length];
                    for (int k = 0; k < rendererSharedMaterials.Length; k++)
                    {
                        perSubMeshData[k] = new PerSubMeshData();
                        perSubMeshData[k].DisableAll();
                    }
                }
                if (lowPolyMeshOptions != null)
                {
                    // Tint is read only when a colour property name is given. A slot whose
                    // material lacks that property keeps tintColor off and is baked untinted.
                    if (!string.IsNullOrEmpty(lowPolyMeshOptions.colorName))
                    {
                        tintColors = new Color[rendererSharedMaterials.Length];
                        for (int n = 0; n < tintColors.Length; n++)
                        {
                            if (rendererSharedMaterials[n] == null)
                            {
                                buildInfo.Add(CONVERTION_INFO.Material_Is_Null);
                                buildInfoFull.Add("(" + renderer.name + ") materials[" + n + "] is null. Tint color will not be baked.");
                            }
                            else if (rendererSharedMaterials[n].HasProperty(lowPolyMeshOptions.colorName))
                            {
                                perSubMeshData[n].tintColor = true;
                                tintColors[n] = rendererSharedMaterials[n].GetColor(lowPolyMeshOptions.colorName);
                            }
                            else
                            {
                                perSubMeshData[n].tintColor = false;
                                buildInfo.Add(CONVERTION_INFO.Material_Has_No_Variable_Color);
                                buildInfoFull.Add("(" + renderer.name + ") material (" + rendererSharedMaterials[n].name + ") has no color parameter with name \"" + lowPolyMeshOptions.colorName + "\". Tint color will not be baked");
                            }
                        }
                    }
                    // The main texture needs exactly one UV per vertex. Otherwise its property
                    // name is cleared, and that disables both texture stages further down.
                    if (!string.IsNullOrEmpty(lowPolyMeshOptions.texture_1_Name) && ((origMesh.uv == null) || (origMesh.uv.Length != origMesh.vertexCount)))
                    {
                        buildInfo.Add(CONVERTION_INFO.Mesh_Has_No_UV);
                        buildInfoFull.Add("(" + renderer.name + ") mesh (" + origMesh.name + ") has no UV. Main texture will not be baked.");
                        lowPolyMeshOptions.texture_1_Name = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(lowPolyMeshOptions.texture_1_Name))
                    {
                        // The three lists grow in step, and every branch of the loop adds exactly
                        // one entry, so the list index always equals the material slot index.
                        List<Texture2D> mainTextureList = new List<Texture2D>();
                        List<Vector2> mainScaleList = new List<Vector2>();
                        List<Vector2> mainOffsetList = new List<Vector2>();
                        mainTexturesIDs = new int[origMesh.subMeshCount];
                        for (int slotIndex = 0; slotIndex < rendererSharedMaterials.Length; slotIndex++)
                        {
                            if (rendererSharedMaterials[slotIndex] == null)
                            {
                                buildInfo.Add(CONVERTION_INFO.Material_Is_Null);
                                buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] is null. Main texture will not be baked.");
                                mainTextureList.Add(null);
                                mainScaleList.Add(Vector2.zero);
                                mainOffsetList.Add(Vector2.zero);
                            }
                            else if (!rendererSharedMaterials[slotIndex].HasProperty(lowPolyMeshOptions.texture_1_Name))
                            {
                                perSubMeshData[slotIndex].mainTexture = false;
                                buildInfo.Add(CONVERTION_INFO.Material_Has_No_Variable_Texture);
                                buildInfoFull.Add("(" + renderer.name + ") material (" + rendererSharedMaterials[slotIndex].name + ") has no texture parameter with name \"" + lowPolyMeshOptions.texture_1_Name + "\". Main texture will not be baked.");
                                mainTextureList.Add(null);
                                mainScaleList.Add(Vector2.zero);
                                mainOffsetList.Add(Vector2.zero);
                            }
                            else
                            {
                                // GetTexture returns null when the property holds a texture that
                                // is not a Texture2D (the as cast), and any exception is
                                // swallowed, so both cases fall through to the procedural attempt.
                                Texture2D texture = null;
                                try
                                {
                                    texture = rendererSharedMaterials[slotIndex].GetTexture(lowPolyMeshOptions.texture_1_Name) as Texture2D;
                                }
                                catch
                                {
                                }
                                if (texture == null)
                                {
                                    // Procedural materials can still provide a readable copy of
                                    // their generated texture. That copy is tracked in
                                    // proceduralTextures.
                                    TryProceduralMaterial(rendererSharedMaterials[slotIndex], lowPolyMeshOptions.texture_1_Name, out texture);
                                }
                                if (texture == null)
                                {
                                    perSubMeshData[slotIndex].mainTexture = false;
                                    buildInfo.Add(CONVERTION_INFO.Mesh_Texture_1_Is_Null);
                                    buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] texture parameter (" + lowPolyMeshOptions.texture_1_Name + ") is empty. Main texture will not be baked.");
                                    mainTextureList.Add(null);
                                    mainScaleList.Add(Vector2.zero);
                                    mainOffsetList.Add(Vector2.zero);
                                }
                                else if (!IsTextureReadable(texture))
                                {
                                    perSubMeshData[slotIndex].mainTexture = false;
                                    buildInfo.Add(CONVERTION_INFO.Mesh_Texture_1_Is_Not_Readable);
                                    buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] texture parameter (" + lowPolyMeshOptions.texture_1_Name + ") is not readable. Main texture will not be baked.\nThe texture must have the Read/Write Enabled flag set in the import settings.");
                                    mainTextureList.Add(null);
                                    mainScaleList.Add(Vector2.zero);
                                    mainOffsetList.Add(Vector2.zero);
                                }
                                else
                                {
                                    // A second readability probe. If reading the corner pixel
                                    // throws, the slot is treated as unreadable and the main
                                    // texture is not baked for it.
                                    try
                                    {
                                        texture.GetPixel(0, 0);
                                    }
                                    catch
                                    {
                                        perSubMeshData[slotIndex].mainTexture = false;
                                        buildInfo.Add(CONVERTION_INFO.Mesh_Texture_1_Is_Not_Readable);
                                        buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] texture parameter (" + lowPolyMeshOptions.texture_1_Name + ") is not readable. Main texture will not be baked.");
                                        mainTextureList.Add(null);
                                        mainScaleList.Add(Vector2.zero);
                                        mainOffsetList.Add(Vector2.zero);
                                        // The null entries were added before continuing, so the
                                        // one-entry-per-slot rule still holds.
                                        continue;
                                    }
                                    perSubMeshData[slotIndex].mainTexture = true;
                                    // Slots that share a texture reuse the first slot's entry. For
                                    // example, slots 0 and 2 both using texture T, with slot 1
                                    // using U, give mainTextureList [T, U, null] and IDs [0, 1, 0]. Slot 2
                                    // then also uses slot 0's scale and offset.
                                    if (!mainTextureList.Contains(texture))
                                    {
                                        mainTextureList.Add(texture);
                                        mainScaleList.Add(rendererSharedMaterials[slotIndex].GetTextureScale(lowPolyMeshOptions.texture_1_Name));
                                        mainOffsetList.Add(rendererSharedMaterials[slotIndex].GetTextureOffset(lowPolyMeshOptions.texture_1_Name));
                                        // Setting the ID to the slot index works because the list
                                        // held exactly slotIndex entries before this add.
                                        mainTexturesIDs[slotIndex] = slotIndex;
                                    }
                                    else
                                    {
                                        mainTexturesIDs[slotIndex] = mainTextureList.IndexOf(texture);
                                        mainTextureList.Add(null);
                                        mainScaleList.Add(Vector2.zero);
                                        mainOffsetList.Add(Vector2.zero);
                                    }
                                }
                            }
                        }
                        // Post-processing runs only on real entries, so a shared texture is
                        // reduced or blurred once. Mipmap reduction runs before blur.
                        for (int slotIndex = 0; slotIndex < mainTextureList.Count; slotIndex++)
                        {
                            if (mainTextureList[slotIndex] != null)
                            {
                                if (lowPolyMeshOptions.texture_1_useMipmap)
                                {
                                    // A texture with only one mip level cannot be reduced, so a
                                    // full-size copy is used and a warning is recorded. The copy
                                    // keeps blur and Cleanup off the material's own texture.
                                    if (mainTextureList[slotIndex].mipmapCount == 1)
                                    {
                                        buildInfo.Add(CONVERTION_INFO.Mesh_Texture_1_Has_No_Mipmaps);
                                        buildInfoFull.Add(string.Concat(new object[] { "(", renderer.name, ") materials[", slotIndex, "] texture parameter (", lowPolyMeshOptions.texture_1_Name, ") has no mipmaps. Main texture will be baked without mipmaps." }));
                                        mainTextureList[slotIndex] = UnityEngine.Object.Instantiate(mainTextureList[slotIndex]);
                                    }
                                    else
                                    {
                                        // The bias picks a level between 1 and the second-to-last
                                        // mip. For example, 10 mip levels with bias 0.5 give
                                        // (int)Lerp(1, 9, 0.5) = level 5. Bias 0 still drops to
                                        // level 1.
                                        int mipLevel = (int)Mathf.Lerp(1f, (float)(mainTextureList[slotIndex].mipmapCount - 1), lowPolyMeshOptions.texture_1_mipmapBias);
                                        mainTextureList[slotIndex] = GetTextureByMipmap(mainTextureList[slotIndex], mipLevel);
                                    }
                                }
                                // If the blur shader cannot be found, blur is switched off for
                                // this texture stage, and later entries skip the shader lookup.
                                if (lowPolyMeshOptions.texture_1_useBlur && (Shader.Find("Hidden/VacuumShaders/Low Poly Mesh Generator/Blur") == null))
                                {
                                    buildInfo.Add(CONVERTION_INFO.Missing_Blur_Shader);
                                    buildInfoFull.Add("Shader 'Hidden/VacuumShaders/Low Poly Mesh Generator/Blur' is missing. Blur will be disabled");
                                    lowPolyMeshOptions.texture_1_useBlur = false;
                                }
                                if (lowPolyMeshOptions.texture_1_useBlur)
                                {
                                    Texture2D copy = null;
                                    BlurTexture(mainTextureList[slotIndex], lowPolyMeshOptions.texture_1_blurAmount, lowPolyMeshOptions.texture_1_blurDownSample, ref copy);
                                    // Without mipmapping, the entry is still the material's own
                                    // texture, so a new texture receives the blurred pixels. With
                                    // mipmapping, the entry is already the copy made above and is
                                    // resized in place.
                                    if (!lowPolyMeshOptions.texture_1_useMipmap)
                                    {
                                        mainTextureList[slotIndex] = new Texture2D(copy.width, copy.height);
                                    }
                                    else
                                    {
                                        mainTextureList[slotIndex].Resize(copy.width, copy.height);
                                    }
                                    mainTextureList[slotIndex].SetPixels(copy.GetPixels());
                                    mainTextureList[slotIndex].Apply();
                                    // Repeat keeps the material's tiling: tiled UVs run above 1.
                                    mainTextureList[slotIndex].wrapMode = TextureWrapMode.Repeat;
                                    // The blurred texture only carried pixels across, so it is
                                    // destroyed at once.
                                    UnityEngine.Object.DestroyImmediate(copy);
                                }
                            }
                        }
                        mainTextures = mainTextureList.ToArray();
                        mainTextures_Scale = mainScaleList.ToArray();
                        mainTextures_Offset = mainOffsetList.ToArray();
                    }
                    // The second texture is only blended over the main one, so it is dropped
                    // whenever the main texture is not in use.
                    if (string.IsNullOrEmpty(lowPolyMeshOptions.texture_1_Name) && !string.IsNullOrEmpty(lowPolyMeshOptions.texture_2_Name))
                    {
                        buildInfoFull.Add("(" + renderer.name + ") mesh (" + origMesh.name + ") Main texture is not valid, Second texture will not be baked.");
                        lowPolyMeshOptions.texture_2_Name = string.Empty;
                    }
                    if ((lowPolyMeshOptions == null) || string.IsNullOrEmpty(lowPolyMeshOptions.texture_1_Name))
                    {
                        lowPolyMeshOptions.texture_2_Name = string.Empty;
                    }
                    // The second texture pass mirrors the main one: one list entry per slot,
                    // duplicates redirected through secondTexturesIDs, then mipmap reduction and
                    // blur.
                    if (!string.IsNullOrEmpty(lowPolyMeshOptions.texture_2_Name)) {
                        
                        List<Texture2D> secondTextureList = new List<Texture2D>();
                        List<Vector2> secondScaleList = new List<Vector2>();
                        List<Vector2> secondOffsetList = new List<Vector2>();
                        secondTexturesIDs = new int[origMesh.subMeshCount];
                        for (int slotIndex = 0; slotIndex < rendererSharedMaterials.Length; slotIndex++)
                        {
                            // A slot whose main texture failed never bakes a second texture, but
                            // it still gets a null entry to keep indices aligned.
                            if (!perSubMeshData[slotIndex].mainTexture)
                            {
                                perSubMeshData[slotIndex].secondTexture = false;
                                secondTextureList.Add(null);
                                secondScaleList.Add(Vector2.zero);
                                secondOffsetList.Add(Vector2.zero);
                            }
                            else if (rendererSharedMaterials[slotIndex] == null)
                            {
                                buildInfo.Add(CONVERTION_INFO.Material_Is_Null);
                                buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] is null. Second texture will not be baked.");
                                secondTextureList.Add(null);
                                secondScaleList.Add(Vector2.zero);
                                secondOffsetList.Add(Vector2.zero);
                            }
                            else if (!rendererSharedMaterials[slotIndex].HasProperty(lowPolyMeshOptions.texture_2_Name))
                            {
                                perSubMeshData[slotIndex].secondTexture = false;
                                buildInfo.Add(CONVERTION_INFO.Material_Has_No_Variable_Texture);
                                buildInfoFull.Add("(" + renderer.name + ") material (" + rendererSharedMaterials[slotIndex].name + ") has no texture parameter with name \"" + lowPolyMeshOptions.texture_2_Name + "\". Second texture will not be baked.");
                                secondTextureList.Add(null);
                                secondScaleList.Add(Vector2.zero);
                                secondOffsetList.Add(Vector2.zero);
                            }
                            else
                            {
                                Texture2D texture = null;
                                try
                                {
                                    texture = rendererSharedMaterials[slotIndex].GetTexture(lowPolyMeshOptions.texture_2_Name) as Texture2D;
                                }
                                catch
                                {
                                }
                                if (texture == null)
                                {
                                    TryProceduralMaterial(rendererSharedMaterials[slotIndex], lowPolyMeshOptions.texture_2_Name, out texture);
                                }
                                if (texture == null)
                                {
                                    perSubMeshData[slotIndex].secondTexture = false;
                                    buildInfo.Add(CONVERTION_INFO.Mesh_Texture_2_Is_Null);
                                    buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] texture parameter (" + lowPolyMeshOptions.texture_2_Name + ") is empty. Second texture will not be baked.");
                                    secondTextureList.Add(null);
                                    secondScaleList.Add(Vector2.zero);
                                    secondOffsetList.Add(Vector2.zero);
                                }
                                else if (!IsTextureReadable(texture))
                                {
                                    perSubMeshData[slotIndex].secondTexture = false;
                                    buildInfo.Add(CONVERTION_INFO.Mesh_Texture_2_Is_Not_Readable);
                                    buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] texture parameter (" + lowPolyMeshOptions.texture_2_Name + ") is not readable. Second texture will not be baked.\nThe texture must have the Read/Write Enabled flag set in the import settings.");
                                    secondTextureList.Add(null);
                                    secondScaleList.Add(Vector2.zero);
                                    secondOffsetList.Add(Vector2.zero);
                                }
                                else
                                {
                                    try
                                    {
                                        texture.GetPixel(0, 0);
                                    }
                                    catch
                                    {
                                        perSubMeshData[slotIndex].secondTexture = false;
                                        buildInfo.Add(CONVERTION_INFO.Mesh_Texture_2_Is_Not_Readable);
                                        buildInfoFull.Add("(" + renderer.name + ") materials[" + slotIndex + "] texture parameter (" + lowPolyMeshOptions.texture_2_Name + ") is not readable. Second texture will not be baked.");
                                        secondTextureList.Add(null);
                                        secondScaleList.Add(Vector2.zero);
                                        secondOffsetList.Add(Vector2.zero);
                                        continue;
                                    }
                                    perSubMeshData[slotIndex].secondTexture = true;
                                    // Deduplicates by texture object in the same way as the main
                                    // texture, so shared textures are processed once.
                                    if (!secondTextureList.Contains(texture))
                                    {
                                        secondTextureList.Add(texture);
                                        secondScaleList.Add(rendererSharedMaterials[slotIndex].GetTextureScale(lowPolyMeshOptions.texture_2_Name));
                                        secondOffsetList.Add(rendererSharedMaterials[slotIndex].GetTextureOffset(lowPolyMeshOptions.texture_2_Name));
                                        secondTexturesIDs[slotIndex] = slotIndex;
                                    }
                                    else
                                    {
                                        secondTexturesIDs[slotIndex] = secondTextureList.IndexOf(texture);
                                        secondTextureList.Add(null);
                                        secondScaleList.Add(Vector2.zero);
                                        secondOffsetList.Add(Vector2.zero);
                                    }
                                }
                            }
                        }
                        // Same mipmap-then-blur treatment as the main texture, driven by the
                        // texture_2 options.
                        for (int slotIndex = 0; slotIndex < secondTextureList.Count; slotIndex++)
                        {
                            if (secondTextureList[slotIndex] != null)
                            {
                                if (lowPolyMeshOptions.texture_2_useMipmap)
                                {
                                    if (secondTextureList[slotIndex].mipmapCount == 1)
                                    {
                                        buildInfo.Add(CONVERTION_INFO.Mesh_Texture_2_Has_No_Mipmaps);
                                        buildInfoFull.Add(string.Concat(new object[] { "(", renderer.name, ") materials[", slotIndex, "] texture parameter (", lowPolyMeshOptions.texture_2_Name, ") has no mipmaps. Second texture will be baked without mipmaps." }));
                                        secondTextureList[slotIndex] = UnityEngine.Object.Instantiate(secondTextureList[slotIndex]);
                                    }
                                    else
                                    {
                                        int mipLevel = (int)Mathf.Lerp(1f, (float)(secondTextureList[slotIndex].mipmapCount - 1), lowPolyMeshOptions.texture_2_mipmapBias);
                                        secondTextureList[slotIndex] = GetTextureByMipmap(secondTextureList[slotIndex], mipLevel);
                                    }
                                }
                                if (lowPolyMeshOptions.texture_2_useBlur && (Shader.Find("Hidden/VacuumShaders/Low Poly Mesh Generator/Blur") == null))
                                {
                                    buildInfo.Add(CONVERTION_INFO.Missing_Blur_Shader);
                                    buildInfoFull.Add("Shader 'Hidden/VacuumShaders/Low Poly Mesh Generator/Blur' is missing. Blur will be disabled");
                                    lowPolyMeshOptions.texture_2_useBlur = false;
                                }
                                if (lowPolyMeshOptions.texture_2_useBlur)
                                {
                                    Texture2D target = null;
                                    BlurTexture(secondTextureList[slotIndex], lowPolyMeshOptions.texture_2_blurAmount, lowPolyMeshOptions.texture_2_blurDownSample, ref target);
                                    if (!lowPolyMeshOptions.texture_2_useMipmap)
                                    {
                                        secondTextureList[slotIndex] = new Texture2D(target.width, target.height);
                                    }
                                    else
                                    {
                                        secondTextureList[slotIndex].Resize(target.width, target.height);
                                    }
                                    secondTextureList[slotIndex].SetPixels(target.GetPixels());
                                    secondTextureList[slotIndex].Apply();
                                    secondTextureList[slotIndex].wrapMode = TextureWrapMode.Repeat;
                                    UnityEngine.Object.DestroyImmediate(target);
                                }
                            }
                        }
                        secondTextures = secondTextureList.ToArray();
                        secondTextures_Scale = secondScaleList.ToArray();
                        secondTextures_Offset = secondOffsetList.ToArray();
                    }
                    // Vertex colours are baked only if the mesh has one colour per vertex.
                    // Otherwise the feature is turned off.
                    if (lowPolyMeshOptions.includeVertexColor && ((origMesh.colors == null) || (origMesh.colors.Length != origMesh.vertexCount)))
                    {
                        buildInfo.Add(CONVERTION_INFO.Invalid_Vertex_Color);
                        buildInfoFull.Add("(" + renderer.name + ") mesh (" + origMesh.name + ") has no vertex color. Vertex color will not be baked.");
                        lowPolyMeshOptions.includeVertexColor = false;
                        // Without vertex colours, vertex-driven alpha falls back to what a white
                        // vertex colour would give: VertexAlpha becomes One and VertexAlphaInvert
                        // becomes Zero.
                        if (lowPolyMeshOptions.alpha == LowPolyMeshOptions.ALPHA.VertexAlpha)
                        {
                            lowPolyMeshOptions.alpha = LowPolyMeshOptions.ALPHA.One;
                        }
                        else if (lowPolyMeshOptions.alpha == LowPolyMeshOptions.ALPHA.VertexAlphaInvert)
                        {
                            lowPolyMeshOptions.alpha = LowPolyMeshOptions.ALPHA.Zero;
                        }
                    }
                }
            }
            // Ok appears in the code list only when nothing at all was reported.
            if (buildInfo.Count == 0)
            {
                buildInfo.Add(CONVERTION_INFO.Ok);
            }
            if (buildInfoFull.Count == 0)
            {
                buildInfoFull.Add("(" + renderer.name + ") successful conversation");
            }
            // Non-blocking problems have already been handled by switching features off, so
            // reaching the end always counts as success for the caller.
            return CONVERTION_INFO.Ok;
        }

        /// <summary>
        /// Validates the terrain conversion and prepares one sampling texture per splat layer.
        /// Missing options, a null terrain and too many vertices per chunk are blocking. Per-layer
        /// texture problems are only reported. Layers without a readable texture get the white default
        /// texture with tile size 1, and every layer can then be mip-reduced or blurred like mesh
        /// textures.
        /// </summary>
        private static CONVERTION_INFO CheckForTerrainErrors()
        {
            buildInfo = new List<CONVERTION_INFO>();
            buildInfoFull = new List<string>();
            if (lowPolyTerrainOptions == null)
            {
                buildInfo.Add(CONVERTION_INFO.TerrainToMesh_Is_Not_Active);
                buildInfoFull.Add("Terrain To Mesh converter is not active");
                return CONVERTION_INFO.TerrainToMesh_Is_Not_Active;
            }
            if (terrain == null)
            {
                buildInfo.Add(CONVERTION_INFO.Terrain_Is_Not_Valid);
                buildInfoFull.Add("Terrain is null");
                return CONVERTION_INFO.Terrain_Is_Not_Valid;
            }
            // The vertex count per chunk comes from the terrain options. A single chunk above
            // 65,000 vertices stops the conversion.
            int vertexCountPerChunk = lowPolyTerrainOptions.GetVertexCountPerChunk();
            lowPolyTerrainOptions.GetTriangleCountPerChunk();
            if (vertexCountPerChunk > maxVertexCount)
            {
                buildInfo.Add(CONVERTION_INFO.Vertex_Count_Limit_21666_Exceeded);
                buildInfoFull.Add("(" + terrain.name + ") mesh can not be flattened bacause generated mesh vertex count will be more than 65,000");
                return CONVERTION_INFO.Vertex_Count_Limit_21666_Exceeded;
            }
            // With no splat layers, the splat arrays below are prepared empty, and the mesh is
            // made without texture colours.
            if ((terrain.terrainData.splatPrototypes == null) || (terrain.terrainData.splatPrototypes.Length == 0))
            {
                buildInfo.Add(CONVERTION_INFO.Terrain_Has_No_Textures);
                buildInfoFull.Add("(" + terrain.name + ") has no splat textures. Terrain texture will not be baked.");
            }
            // These per-layer checks only add report entries. Nothing is switched off here.
            for (int i = 0; i < terrain.terrainData.splatPrototypes.Length; i++)
            {
                if (terrain.terrainData.splatPrototypes[i].texture == null)
                {
                    buildInfo.Add(CONVERTION_INFO.Terrain_Splatmap_Is_Null);
                    buildInfoFull.Add("(" + terrain.name + ") splat texture [" + i + "] is null.");
                }
                else if (!IsTextureReadable(terrain.terrainData.splatPrototypes[i].texture))
                {
                    buildInfo.Add(CONVERTION_INFO.Terrain_Splatmap_Is_Not_Readable);
                    buildInfoFull.Add("(" + terrain.name + ") splat texture (" + terrain.terrainData.splatPrototypes[i].texture.name + ") is not readable. Terrain texture will not be baked.\nThe texture must have the Read/Write Enabled flag set in the import settings.");
                }
                else
                {
                    try
                    {
                        terrain.terrainData.splatPrototypes[i].texture.GetPixel(0, 0);
                    }
                    catch
                    {
                        buildInfo.Add(CONVERTION_INFO.Terrain_Splatmap_Is_Not_Readable);
                        buildInfoFull.Add("(" + terrain.name + ") splat texture (" + terrain.terrainData.splatPrototypes[i].texture.name + ") is not readalbe. Terrain texture will not be baked.");
                    }
                }
            }
            CreateDefaultTexture();
            splatmaps = new Texture2D[terrain.terrainData.splatPrototypes.Length];
            splatmapSize = new Vector2[terrain.terrainData.splatPrototypes.Length];
            splatmapOffset = new Vector2[terrain.terrainData.splatPrototypes.Length];
            for (int j = 0; j < splatmaps.Length; j++)
            {
                // A layer without a readable texture samples plain white at tile size one, so its
                // weight still adds white to the blend.
                if ((terrain.terrainData.splatPrototypes[j] == null) || (terrain.terrainData.splatPrototypes[j].texture == null) || !IsTextureReadable(terrain.terrainData.splatPrototypes[j].texture))
                {
                    splatmaps[j] = defaultWhiteTexture;
                    splatmaps[j].wrapMode = TextureWrapMode.Repeat;
                    splatmapSize[j] = Vector2.one;
                    splatmapOffset[j] = Vector2.zero;
                }
                else
                {
                    splatmaps[j] = terrain.terrainData.splatPrototypes[j].texture;
                    // The wrap mode of the layer's texture itself is set to repeat, because tiled
                    // coordinates in the bake run far above 1.
                    splatmaps[j].wrapMode = TextureWrapMode.Repeat;
                    splatmapSize[j] = terrain.terrainData.splatPrototypes[j].tileSize;
                    splatmapOffset[j] = terrain.terrainData.splatPrototypes[j].tileOffset;
                }
            }
            // Each layer gets the same mipmap-then-blur treatment as mesh textures, driven by the
            // terrain options.
            for (int k = 0; k < splatmaps.Length; k++)
            {
                if (lowPolyTerrainOptions.useMipmap)
                {
                    if (splatmaps[k].mipmapCount == 1)
                    {
                        buildInfo.Add(CONVERTION_INFO.Terrain_Splatmap_Has_No_Mipmaps);
                        buildInfoFull.Add("(" + terrain.name + ") splat texture (" + splatmaps[k].name + ") has no mipmaps. Terrain texture will be baked without mipmaps.");
                        // A copy, so blur and Cleanup never touch the layer's own texture.
                        splatmaps[k] = UnityEngine.Object.Instantiate(splatmaps[k]);
                    }
                    else
                    {
                        // For example, a splat texture with 12 mip levels and mipmapBias 0.25 uses
                        // (int)Lerp(1, 11, 0.25) = level 3.
                        int mipLevel = (int)Mathf.Lerp(1f, (float)(splatmaps[k].mipmapCount - 1), lowPolyTerrainOptions.mipmapBias);
                        splatmaps[k] = GetTextureByMipmap(splatmaps[k], mipLevel);
                    }
                }
                if (lowPolyTerrainOptions.useBlur && (Shader.Find("Hidden/VacuumShaders/Low Poly Mesh Generator/Blur") == null))
                {
                    buildInfo.Add(CONVERTION_INFO.Missing_Blur_Shader);
                    buildInfoFull.Add("Shader 'Hidden/VacuumShaders/Low Poly Mesh Generator/Blur' is missing. Blur will be disabled");
                    lowPolyTerrainOptions.useBlur = false;
                }
                if (lowPolyTerrainOptions.useBlur)
                {
                    Texture2D target = null;
                    BlurTexture(splatmaps[k], lowPolyTerrainOptions.blurAmount, lowPolyTerrainOptions.blurDownSample, ref target);
                    // As with mesh textures, a new texture is created when no mipmap copy exists
                    // yet; otherwise the mipmap copy is resized in place.
                    if (!lowPolyTerrainOptions.useMipmap)
                    {
                        splatmaps[k] = new Texture2D(target.width, target.height);
                    }
                    else
                    {
                        splatmaps[k].Resize(target.width, target.height);
                    }
                    splatmaps[k].SetPixels(target.GetPixels());
                    splatmaps[k].Apply();
                    splatmaps[k].wrapMode = TextureWrapMode.Repeat;
                    UnityEngine.Object.DestroyImmediate(target);
                }
            }
            if (buildInfo.Count == 0)
            {
                buildInfo.Add(CONVERTION_INFO.Ok);
            }
            if (buildInfoFull.Count == 0)
            {
                buildInfoFull.Add("(" + terrain.name + ") successful conversation");
            }
            return CONVERTION_INFO.Ok;
        }

        /// <summary>
        /// Builds a 2×2 opaque white ARGB32 texture without mipmaps. HideAndDontSave keeps it out
        /// of the scene and out of saved assets.
        /// </summary>
        private static void CreateDefaultTexture()
        {
            if (defaultWhiteTexture == null)
            {
                defaultWhiteTexture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
                defaultWhiteTexture.hideFlags = HideFlags.HideAndDontSave;
                defaultWhiteTexture.SetPixel(0, 0, Color.white);
                defaultWhiteTexture.SetPixel(1, 0, Color.white);
                defaultWhiteTexture.SetPixel(0, 1, Color.white);
                defaultWhiteTexture.SetPixel(1, 1, Color.white);
                defaultWhiteTexture.Apply();
            }
        }

        /// <summary>
        /// Releases the shared state after a conversion or a blocking error. Textures are destroyed
        /// only under the option flags that produce copies; otherwise the entries are just set to
        /// null. It also destroys procedural copies, the temporary transform holder and the white
        /// texture.
        /// </summary>
        private static void Cleanup()
        {
            // Clearing the callback here is why GenerateLowPolyMeshesAndThenCombine saves and
            // restores it around each child conversion.
            callback = null;
            renderer = null;
            terrain = null;
            origMesh = null;
            if (mainTextures != null)
            {
                for (int i = mainTextures.Length - 1; i >= 0; i--)
                {
                    // Main texture entries are destroyed only when mipmap or blur was enabled for
                    // them. Otherwise they are the materials' own textures and are merely
                    // released.
                    if ((lowPolyMeshOptions == null) || (!lowPolyMeshOptions.texture_1_useMipmap && !lowPolyMeshOptions.texture_1_useBlur))
                    {
                        mainTextures[i] = null;
                        continue;
                    }
                    // The true argument also allows destroying asset objects.
                    UnityEngine.Object.DestroyImmediate(mainTextures[i], true);
                }
            }
            if (secondTextures != null)
            {
                for (int j = secondTextures.Length - 1; j >= 0; j--)
                {
                    // The second textures follow the same rule, and are released without
                    // destroying when no second texture name was set.
                    if ((lowPolyMeshOptions == null) || string.IsNullOrEmpty(lowPolyMeshOptions.texture_2_Name) || (!lowPolyMeshOptions.texture_2_useMipmap && !lowPolyMeshOptions.texture_2_useBlur))
                    {
                        secondTextures[j] = null;
                        continue;
                    }
                    UnityEngine.Object.DestroyImmediate(secondTextures[j], true);
                }
            }
            tintColors = null;
            perSubMeshData = null;
            if (splatmaps != null)
            {
                for (int k = splatmaps.Length - 1; k >= 0; k--)
                {
                    // Splat entries are destroyed only when terrain mipmap or blur was enabled.
                    // Otherwise the references are just cleared.
                    if ((lowPolyTerrainOptions != null) && (lowPolyTerrainOptions.useMipmap || lowPolyTerrainOptions.useBlur))
                    {
                        UnityEngine.Object.DestroyImmediate(splatmaps[k]);
                        continue;
                    }
                    splatmaps[k] = null;
                }
            }
            splatmapSize = null;
            splatmapOffset = null;
            // Procedural copies were always created by this class in TryProceduralMaterial, so
            // they are destroyed without any condition.
            if ((proceduralTextures != null) && (proceduralTextures.Count > 0))
            {
                for (int m = proceduralTextures.Count - 1; m >= 0; m--)
                {
                    UnityEngine.Object.DestroyImmediate(proceduralTextures[m]);
                }
                proceduralTextures = null;
            }
            // Removes the temporary GameObject that held the terrain's original transform.
            if (terrainOriginalTransform != null)
            {
                UnityEngine.Object.DestroyImmediate(terrainOriginalTransform.gameObject);
            }
            // Destroyed after every run; CreateDefaultTexture sees the destroyed object as null
            // and makes a new one next time.
            if (defaultWhiteTexture != null)
            {
                UnityEngine.Object.DestroyImmediate(defaultWhiteTexture);
            }
            buildInfo = null;
            buildInfoFull = null;
            lowPolyTerrainOptions = null;
            lowPolyMeshOptions = null;
            lowPolyTerrainOptions = null;
        }

        /// <summary>
        /// Converts one renderer's mesh. It stores the inputs, runs CheckForMeshErrors, copies both
        /// report lists into the out parameters, and returns null for blocking problems. Otherwise
        /// it returns the flattened, colour-baked mesh from GenerateLowPoly, which also runs
        /// Cleanup.
        /// </summary>
        public static Mesh GenerateLowPolyMesh(Renderer _renderer, out CONVERTION_INFO[] _buildInfo, out string[] _buildInfoFull, LowPolyMeshOptions _data)
        {
            renderer = _renderer;
            // The checks below switch features off on this LowPolyMeshOptions instance built from
            // _data.
            lowPolyMeshOptions = new LowPolyMeshOptions(_data);
            CONVERTION_INFO info = CheckForMeshErrors();
            _buildInfo = buildInfo.ToArray();
            _buildInfoFull = buildInfoFull.ToArray();
            // Only these four results stop the conversion. Every other problem has already been
            // folded into the options and the per-submesh flags.
            if ((info == CONVERTION_INFO.Renderer_Is_Not_Valid) || (info == CONVERTION_INFO.Mesh_Is_Null) || (info == CONVERTION_INFO.Vertex_Count_Limit_21666_Exceeded) || (info == CONVERTION_INFO.Mesh_Is_Not_Readable))
            {
                Cleanup();
                return null;
            }
            return GenerateLowPoly(ref origMesh);
        }

        /// <summary>
        /// Converts every active child renderer on its own, flattens each result to a single
        /// submesh, and merges them into one mesh whose vertices are positioned relative to the
        /// parent. The report lists collect entries from the children that converted successfully.
        /// </summary>
        public static Mesh GenerateLowPolyMeshesAndThenCombine(Transform _parent, out CONVERTION_INFO[] _buildInfo, out string[] _buildInfoFull, LowPolyMeshOptions _data)
        {
            _buildInfo = null;
            _buildInfoFull = null;
            // The parent's transform is saved, then set to identity, so the children's
            // localToWorldMatrix values below express positions relative to the parent. It is
            // restored after combining.
            Vector3 position = _parent.transform.position;
            Quaternion rotation = _parent.transform.rotation;
            Vector3 localScale = _parent.transform.localScale;
            _parent.transform.position = Vector3.zero;
            _parent.transform.rotation = Quaternion.identity;
            _parent.transform.localScale = Vector3.one;
            // Without an argument, GetComponentsInChildren skips inactive objects, so only active
            // renderers are converted.
            Renderer[] childRenderers = _parent.GetComponentsInChildren<Renderer>();
            Mesh[] childMeshes = new Mesh[childRenderers.Length];
            List<CONVERTION_INFO> combinedBuildInfo = new List<CONVERTION_INFO>();
            List<string> combinedBuildInfoFull = new List<string>();
            string combinedName = string.Empty;
            for (int i = 0; i < childRenderers.Length; i++)
            {
                if ((callback != null) && (childRenderers[i] != null))
                {
                    // The fraction is the share of children already started. For example, the
                    // third of four children reports 2/4 = 0.5.
                    callback(childRenderers[i].name + " ", ((float)i) / ((float)childRenderers.Length));
                }
                // Each GenerateLowPolyMesh call ends in Cleanup, which nulls the callback, so it
                // is kept here and put back after every child.
                ProgressFunction savedCallback = callback;
                callback = null;
                childMeshes[i] = GenerateLowPolyMesh(childRenderers[i], out _buildInfo, out _buildInfoFull, _data);
                if (!(childMeshes[i] == null))
                {
                    childMeshes[i].hideFlags = HideFlags.HideAndDontSave;
                    // The first successfully converted child gives the combined mesh its name. If
                    // none succeeds, the parent's name is used.
                    if (string.IsNullOrEmpty(combinedName))
                    {
                        combinedName = childMeshes[i].name;
                    }
                    // Each child is reduced to one submesh before combining.
                    RemoveSubMeshes(ref childMeshes[i]);
                    combinedBuildInfo.AddRange(_buildInfo);
                    combinedBuildInfoFull.AddRange(_buildInfoFull);
                }
                callback = savedCallback;
            }
            Mesh combinedMesh = new Mesh();
            combinedMesh.name = string.IsNullOrEmpty(combinedName) ? CorrectName(_parent.name) : CorrectName(combinedName);
            // Entry j pairs child mesh j with the transform of renderer j, because both arrays
            // follow the same renderer order.
            CombineInstance[] combineInstances = new CombineInstance[childMeshes.Length];
            for (int j = 0; j < combineInstances.Length; j++)
            {
                combineInstances[j].mesh = childMeshes[j];
                combineInstances[j].transform = childRenderers[j].transform.localToWorldMatrix;
            }
            // The first true merges all submeshes into one; the second applies each instance's
            // matrix to its vertices.
            combinedMesh.CombineMeshes(combineInstances, true, true);
            _parent.transform.position = position;
            _parent.transform.rotation = rotation;
            _parent.transform.localScale = localScale;
            // The per-child meshes are only intermediates. Clearing them frees their vertex data
            // once the combined mesh exists.
            for (int k = 0; k < childMeshes.Length; k++)
            {
                if (childMeshes[k] != null)
                {
                    childMeshes[k].Clear();
                    childMeshes[k] = null;
                }
            }
            _buildInfo = combinedBuildInfo.ToArray();
            _buildInfoFull = combinedBuildInfoFull.ToArray();
            return combinedMesh;
        }

        /// <summary>
        /// Converts a terrain into one mesh, or into a chunkCountHorizontal × chunkCountVertical
        /// array of chunk meshes. The terrain is moved to the origin during the run so that sampled
        /// heights and positions are local, and its transform is restored before returning.
        /// </summary>
        public static Mesh[] GenerateLowPolyTerrain(Terrain _terrain, out CONVERTION_INFO[] _buildInfo, out string[] _buildInfoFull, LowPolyTerrainOptions _data)
        {
            // The original position, rotation and scale are parked on a temporary GameObject's
            // transform. Cleanup destroys that object.
            terrainOriginalTransform = new GameObject("terrainOriginalTransform").transform;
            terrainOriginalTransform.position = _terrain.transform.position;
            terrainOriginalTransform.rotation = _terrain.transform.rotation;
            terrainOriginalTransform.localScale = _terrain.transform.localScale;
            terrain = _terrain;
            terrain.transform.position = Vector3.zero;
            terrain.transform.rotation = Quaternion.identity;
            terrain.transform.localScale = Vector3.one;
            // The terrain options are wrapped in a new LowPolyTerrainOptions built from _data
            // before CheckForTerrainErrors modifies them.
            lowPolyTerrainOptions = new LowPolyTerrainOptions(_data);
            CONVERTION_INFO info = CheckForTerrainErrors();
            _buildInfo = buildInfo.ToArray();
            _buildInfoFull = buildInfoFull.ToArray();
            // The blocking results put the terrain back from the parked copy and return null
            // after Cleanup.
            if ((info == CONVERTION_INFO.Renderer_Is_Not_Valid) || (info == CONVERTION_INFO.Mesh_Is_Null) || (info == CONVERTION_INFO.Vertex_Count_Limit_21666_Exceeded) || (info == CONVERTION_INFO.Mesh_Is_Not_Readable) || (info == CONVERTION_INFO.TerrainToMesh_Is_Not_Active))
            {
                terrain.transform.position = terrainOriginalTransform.position;
                terrain.transform.rotation = terrainOriginalTransform.rotation;
                terrain.transform.localScale = terrainOriginalTransform.localScale;
                Cleanup();
                return null;
            }
            Mesh[] terrainMeshes = null;
            try
            {
                // A single chunk is built directly over the whole terrain, with no border ring.
                if (lowPolyTerrainOptions.GetChunkCount() == 1)
                {
                    terrainMeshes = new Mesh[] { GenerateTerrain() };
                }
                else
                {
                    // Several chunks are built in two passes. The first pass creates bordered grid
                    // meshes; the second bakes colours and strips the border from each one.
                    GenerateTerrainChunkGrid(out terrainMeshes);
                    int index = -1;
                    for (int i = 0; i < lowPolyTerrainOptions.chunkCountHorizontal; i++)
                    {
                        for (int j = 0; j < lowPolyTerrainOptions.chunkCountVertical; j++)
                        {
                            // For example, a terrain 1,000 wide split into 4 horizontal chunks
                            // gives each chunk a width of 250, and chunk i = 2 starts at x = 500.
                            float chunkH_Width = terrain.terrainData.size.x / lowPolyTerrainOptions.chunkCountHorizontal;
                            float chunkH_StartOffset = i * chunkH_Width;
                            float chunkV_Length = terrain.terrainData.size.z / lowPolyTerrainOptions.chunkCountVertical;
                            float chunkV_StartOffset = j * chunkV_Length;
                            if (callback != null)
                            {
                                // Reports the number of chunks already finished. The first chunk
                                // shows "0 of N" with progress 0.
                                callback("Generating chunk [" + (index + 1) + " of " + terrainMeshes.Length + "]  ", (1f + index) / ((float)(lowPolyTerrainOptions.chunkCountHorizontal * lowPolyTerrainOptions.chunkCountVertical)));
                            }
                            index++;
                            // Chunks are visited in the same i-then-j order as in
                            // GenerateTerrainChunkGrid, so index picks the matching grid mesh.
                            GenerateTerrainFinalChunks(ref terrainMeshes[index], index, chunkH_Width, chunkH_StartOffset, chunkV_Length, chunkV_StartOffset);
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Any exception during generation replaces the text report with its message. The
                // meshes built so far are still returned, and null entries are possible.
                _buildInfoFull = new string[] { "Generating Low Poly Terrain: " + exception.Message };
            }
            // Puts the terrain back at its original position, rotation and scale, then releases
            // all shared state.
            terrain.transform.position = terrainOriginalTransform.position;
            terrain.transform.rotation = terrainOriginalTransform.rotation;
            terrain.transform.localScale = terrainOriginalTransform.localScale;
            Cleanup();
            return terrainMeshes;
        }

        /// <summary>
        /// Flattens the mesh, then builds one colour for each new vertex. The colour is white
        /// multiplied by the vertex colour, then by the slot tint, then by the colour sampled from
        /// the main texture (possibly blended with the second texture). The result is converted to
        /// linear space when the project uses it. Submeshes can then be merged, and the method ends
        /// with Cleanup.
        /// </summary>
        private static Mesh GenerateLowPoly(ref Mesh _originalMesh)
        {
            // After flattening, vertex k of the copy is the k-th triangle corner in submesh order.
            // The loops below visit corners in that same order, so newColors[k] ends up belonging to
            // vertex k.
            Mesh mesh = CopyMeshAsLowPoly(ref _originalMesh);
            mesh.name = CorrectName(_originalMesh.name);
            Vector2[] uv = mesh.uv;
            // A mesh without vertex colours reads as white, as a shader sees it, so the vertex-alpha
            // blend and alpha modes still find a colour for every vertex.
            Color[] colors = (mesh.colors.Length == mesh.vertexCount) ? mesh.colors : Array.ConvertAll(mesh.vertices, v => Color.white);
            List<Color> newColors = new List<Color>();
            for (int subMeshIndex = 0; subMeshIndex < mesh.subMeshCount; subMeshIndex++)
            {
                int[] triangles = mesh.GetTriangles(subMeshIndex);
                for (int i = 0; i < triangles.Length; i += 3)
                {
                    int vertexIndex1 = triangles[i];
                    int vertexIndex2 = triangles[i + 1];
                    int vertexIndex3 = triangles[i + 2];
                    // A submesh with no tint, no main texture and no vertex colour gets
                    // defaultColor on all three corners.
                    if (!perSubMeshData[subMeshIndex].tintColor && (!perSubMeshData[subMeshIndex].mainTexture && !lowPolyMeshOptions.includeVertexColor))
                    {
                        newColors.Add(defaultColor);
                        newColors.Add(defaultColor);
                        newColors.Add(defaultColor);
                    }
                    else
                    {
                        // Colour factors are multiplied together, so white is the neutral start
                        // value.
                        Color[] cornerColors = new Color[] { Color.white, Color.white, Color.white };
                        if (lowPolyMeshOptions != null)
                        {
                            if (lowPolyMeshOptions.includeVertexColor)
                            {
                                cornerColors[0] *= colors[vertexIndex1];
                                cornerColors[1] *= colors[vertexIndex2];
                                cornerColors[2] *= colors[vertexIndex3];
                            }
                            if (!string.IsNullOrEmpty(lowPolyMeshOptions.colorName) && perSubMeshData[subMeshIndex].tintColor)
                            {
                                cornerColors[0] *= tintColors[subMeshIndex];
                                cornerColors[1] *= tintColors[subMeshIndex];
                                cornerColors[2] *= tintColors[subMeshIndex];
                            }
                            if (perSubMeshData[subMeshIndex].mainTexture)
                            {
                                Color textureColor1;
                                Color textureColor2;
                                Color textureColor3;
                                float mainAlpha1 = 0f;
                                float mainAlpha2 = 0f;
                                float mainAlpha3 = 0f;
                                // The material's tiling and offset are applied to each corner UV.
                                // For example, scale (2, 2), offset (0.5, 0) and UV (0.3, 0.1)
                                // give (1.1, 0.2).
                                Vector2 uv1 = Vector2.Scale(mainTextures_Scale[mainTexturesIDs[subMeshIndex]], uv[vertexIndex1]) + mainTextures_Offset[mainTexturesIDs[subMeshIndex]];
                                Vector2 uv2 = Vector2.Scale(mainTextures_Scale[mainTexturesIDs[subMeshIndex]], uv[vertexIndex2]) + mainTextures_Offset[mainTexturesIDs[subMeshIndex]];
                                Vector2 uv3 = Vector2.Scale(mainTextures_Scale[mainTexturesIDs[subMeshIndex]], uv[vertexIndex3]) + mainTextures_Offset[mainTexturesIDs[subMeshIndex]];
                                // With Hard sampling, all three corners receive one sample taken
                                // at the UV centroid. With Smooth sampling, they receive the
                                // average of three corner samples. Either way, the triangle ends
                                // up with one flat colour.
                                GetSampledTexture(lowPolyMeshOptions.samplingType, mainTextures[mainTexturesIDs[subMeshIndex]], uv1, uv2, uv3, out textureColor1, out textureColor2, out textureColor3);
                                // The raw main alpha values are kept before blending, because
                                // several blend and alpha modes need them.
                                mainAlpha1 = textureColor1.a;
                                mainAlpha2 = textureColor2.a;
                                mainAlpha3 = textureColor3.a;
                                Color secondColor1 = Color.clear;
                                Color secondColor2 = Color.clear;
                                Color secondColor3 = Color.clear;
                                float secondAlpha1 = 0f;
                                float secondAlpha2 = 0f;
                                float secondAlpha3 = 0f;
                                // The second texture is blended only when it is enabled globally
                                // and was valid for this slot. Otherwise the main colour passes
                                // through unchanged.
                                if (!string.IsNullOrEmpty(lowPolyMeshOptions.texture_2_Name) && perSubMeshData[subMeshIndex].secondTexture)
                                {
                                    uv1 = Vector2.Scale(secondTextures_Scale[secondTexturesIDs[subMeshIndex]], uv[vertexIndex1]) + secondTextures_Offset[secondTexturesIDs[subMeshIndex]];
                                    uv2 = Vector2.Scale(secondTextures_Scale[secondTexturesIDs[subMeshIndex]], uv[vertexIndex2]) + secondTextures_Offset[secondTexturesIDs[subMeshIndex]];
                                    uv3 = Vector2.Scale(secondTextures_Scale[secondTexturesIDs[subMeshIndex]], uv[vertexIndex3]) + secondTextures_Offset[secondTexturesIDs[subMeshIndex]];
                                    GetSampledTexture(lowPolyMeshOptions.samplingType, secondTextures[secondTexturesIDs[subMeshIndex]], uv1, uv2, uv3, out secondColor1, out secondColor2, out secondColor3);
                                    secondAlpha1 = secondColor1.a;
                                    secondAlpha2 = secondColor2.a;
                                    secondAlpha3 = secondColor3.a;
                                    switch (lowPolyMeshOptions.texture_2_blendType)
                                    {
                                        case LowPolyMeshOptions.BLEND_TYPE.Add:
                                            textureColor1 += secondColor1;
                                            textureColor2 += secondColor2;
                                            textureColor3 += secondColor3;
                                            break;

                                        case LowPolyMeshOptions.BLEND_TYPE.Multiply:
                                            textureColor1 *= secondColor1;
                                            textureColor2 *= secondColor2;
                                            textureColor3 *= secondColor3;
                                            break;

                                        // Decal lets the second texture's own alpha decide how
                                        // much it covers the main colour.
                                        case LowPolyMeshOptions.BLEND_TYPE.Decal:
                                            textureColor1 = Color.Lerp(textureColor1, secondColor1, secondColor1.a);
                                            textureColor2 = Color.Lerp(textureColor2, secondColor2, secondColor2.a);
                                            textureColor3 = Color.Lerp(textureColor3, secondColor3, secondColor3.a);
                                            break;

                                        // Detail doubles the second colour before multiplying, so
                                        // a mid grey of 0.5 leaves the main colour unchanged,
                                        // darker values darken it and brighter values brighten it.
                                        case LowPolyMeshOptions.BLEND_TYPE.Detail:
                                            textureColor1 *= secondColor1 * 2f;
                                            textureColor2 *= secondColor2 * 2f;
                                            textureColor3 *= secondColor3 * 2f;
                                            break;

                                        // Where the main alpha is 1, the main colour stays. Where
                                        // it is 0, the second colour shows through.
                                        case LowPolyMeshOptions.BLEND_TYPE.MainTextureAlpha:
                                            textureColor1 = Color.Lerp(secondColor1, textureColor1, mainAlpha1);
                                            textureColor2 = Color.Lerp(secondColor2, textureColor2, mainAlpha2);
                                            textureColor3 = Color.Lerp(secondColor3, textureColor3, mainAlpha3);
                                            break;

                                        case LowPolyMeshOptions.BLEND_TYPE.MainTextureAlphaInvert:
                                            textureColor1 = Color.Lerp(textureColor1, secondColor1, mainAlpha1);
                                            textureColor2 = Color.Lerp(textureColor2, secondColor2, mainAlpha2);
                                            textureColor3 = Color.Lerp(textureColor3, secondColor3, mainAlpha3);
                                            break;

                                        case LowPolyMeshOptions.BLEND_TYPE.SecondTextureAlpha:
                                            textureColor1 = Color.Lerp(textureColor1, secondColor1, secondAlpha1);
                                            textureColor2 = Color.Lerp(textureColor2, secondColor2, secondAlpha2);
                                            textureColor3 = Color.Lerp(textureColor3, secondColor3, secondAlpha3);
                                            break;

                                        case LowPolyMeshOptions.BLEND_TYPE.SecondTextureAlphaInvert:
                                            textureColor1 = Color.Lerp(secondColor1, textureColor1, secondAlpha1);
                                            textureColor2 = Color.Lerp(secondColor2, textureColor2, secondAlpha2);
                                            textureColor3 = Color.Lerp(secondColor3, textureColor3, secondAlpha3);
                                            break;

                                        case LowPolyMeshOptions.BLEND_TYPE.VertexColorAlpha:
                                            textureColor1 = Color.Lerp(textureColor1, secondColor1, colors[vertexIndex1].a);
                                            textureColor2 = Color.Lerp(textureColor2, secondColor2, colors[vertexIndex2].a);
                                            textureColor3 = Color.Lerp(textureColor3, secondColor3, colors[vertexIndex3].a);
                                            break;

                                        case LowPolyMeshOptions.BLEND_TYPE.VertexColorAlphaInvert:
                                            textureColor1 = Color.Lerp(secondColor1, textureColor1, colors[vertexIndex1].a);
                                            textureColor2 = Color.Lerp(secondColor2, textureColor2, colors[vertexIndex2].a);
                                            textureColor3 = Color.Lerp(secondColor3, textureColor3, colors[vertexIndex3].a);
                                            break;
                                    }
                                }
                                // The Secon… alpha modes below use the second texture's alpha only
                                // where it was actually sampled. Otherwise they fall back to 0, or
                                // to 1 for BlendMultiply.
                                bool secondTextureEnabled = !string.IsNullOrEmpty(lowPolyMeshOptions.texture_2_Name);
                                switch (lowPolyMeshOptions.alpha)
                                {
                                    case LowPolyMeshOptions.ALPHA.One:
                                        textureColor3.a = textureColor2.a = textureColor1.a = 1f;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.Zero:
                                        textureColor3.a = textureColor2.a = textureColor1.a = 0f;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.MainTextureAlpha:
                                        textureColor1.a = mainAlpha1;
                                        textureColor2.a = mainAlpha2;
                                        textureColor3.a = mainAlpha3;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.MainTextureAlphaInvert:
                                        textureColor1.a = 1f - mainAlpha1;
                                        textureColor2.a = 1f - mainAlpha2;
                                        textureColor3.a = 1f - mainAlpha3;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.SeconTextureAlpha:
                                        textureColor1.a = (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha1 : 0f;
                                        textureColor2.a = (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha2 : 0f;
                                        textureColor3.a = (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha3 : 0f;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.SeconTextureAlphaInvert:
                                        textureColor1.a = (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? (1f - secondAlpha1) : 0f;
                                        textureColor2.a = (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? (1f - secondAlpha2) : 0f;
                                        textureColor3.a = (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? (1f - secondAlpha3) : 0f;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.BlendAdd:
                                        textureColor1.a += (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha1 : 0f;
                                        textureColor2.a += (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha2 : 0f;
                                        textureColor3.a += (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha3 : 0f;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.BlendMultiply:
                                        textureColor1.a *= (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha1 : 1f;
                                        textureColor2.a *= (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha2 : 1f;
                                        textureColor3.a *= (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture) ? secondAlpha3 : 1f;
                                        break;

                                    // For example, main alpha 0.2 and second alpha 0.5 give
                                    // Lerp(0.2, 0.5, 0.5) = 0.35.
                                    case LowPolyMeshOptions.ALPHA.BlendDecal:
                                        if (secondTextureEnabled && perSubMeshData[subMeshIndex].secondTexture)
                                        {
                                            textureColor1.a = Mathf.Lerp(mainAlpha1, secondAlpha1, secondAlpha1);
                                            textureColor2.a = Mathf.Lerp(mainAlpha2, secondAlpha2, secondAlpha2);
                                            textureColor3.a = Mathf.Lerp(mainAlpha3, secondAlpha3, secondAlpha3);
                                        }
                                        break;

                                    case LowPolyMeshOptions.ALPHA.VertexAlpha:
                                        textureColor1.a = colors[vertexIndex1].a;
                                        textureColor2.a = colors[vertexIndex2].a;
                                        textureColor3.a = colors[vertexIndex3].a;
                                        break;

                                    case LowPolyMeshOptions.ALPHA.VertexAlphaInvert:
                                        textureColor1.a = 1f - colors[vertexIndex1].a;
                                        textureColor2.a = 1f - colors[vertexIndex2].a;
                                        textureColor3.a = 1f - colors[vertexIndex3].a;
                                        break;
                                }
                                // The texture-derived colour, with the alpha chosen above,
                                // multiplies the vertex colour and tint already in cornerColors.
                                cornerColors[0] *= textureColor1;
                                cornerColors[1] *= textureColor2;
                                cornerColors[2] *= textureColor3;
                            }
                        }
                        newColors.Add(cornerColors[0]);
                        newColors.Add(cornerColors[1]);
                        newColors.Add(cornerColors[2]);
                    }
                }
            }
            // The sampled colours are gamma values. In a linear colour space project they are
            // converted so the vertex colours match what the texture would display.
            if (QualitySettings.activeColorSpace == ColorSpace.Linear)
            {
                for (int k = 0; k < newColors.Count; k++)
                {
                    newColors[k] = newColors[k].linear;
                }
            }
            // Assigned in flattened vertex order; newColors holds exactly one colour per vertex.
            mesh.colors = newColors.ToArray();
            if (lowPolyMeshOptions.mergeSubMaterials && (mesh.subMeshCount > 1))
            {
                RemoveSubMeshes(ref mesh);
            }
            // The per-conversion state is released before the mesh is returned, so the caller
            // receives the mesh with no static references left to it.
            Cleanup();
            return mesh;
        }

        /// <summary>
        /// Makes a copy of _mesh in which every triangle corner is its own vertex. UV channels 0 to
        /// 3, tangents, colours and bone weights are copied per corner, but only for attributes
        /// that have exactly one value per vertex. Each triangle gets one shared normal, which
        /// gives flat shading. The submesh layout is kept, with new indices running 0, 1, 2, ….
        /// </summary>
        private static Mesh CopyMeshAsLowPoly(ref Mesh _mesh)
        {
            Vector3[] vertices = _mesh.vertices;
            Vector3[] normals = _mesh.normals;
            Vector4[] tangents = _mesh.tangents;
            // UVs are read as Vector4 so that channels storing more than two components keep them.
            List<Vector4> uvs = new List<Vector4>();
            _mesh.GetUVs(0, uvs);
            List<Vector4> uvs2 = new List<Vector4>();
            _mesh.GetUVs(1, uvs2);
            List<Vector4> uvs3 = new List<Vector4>();
            _mesh.GetUVs(2, uvs3);
            List<Vector4> uvs4 = new List<Vector4>();
            _mesh.GetUVs(3, uvs4);
            Color[] colors = _mesh.colors;
            BoneWeight[] boneWeights = _mesh.boneWeights;
            List<Vector3> newVertices = new List<Vector3>();
            List<List<int>> newSubMeshTriangles = new List<List<int>>();
            List<Vector4> newUVs = new List<Vector4>();
            List<Vector4> newUVs2 = new List<Vector4>();
            List<Vector4> newUVs3 = new List<Vector4>();
            List<Vector4> newUVs4 = new List<Vector4>();
            List<Vector3> newNormals = new List<Vector3>();
            List<Vector4> newTangents = new List<Vector4>();
            List<Color> newColors = new List<Color>();
            List<BoneWeight> newBoneWeights = new List<BoneWeight>();
            // One flag per attribute: UV0 to UV3, normals, tangents, colours and bone weights. An
            // attribute whose length does not equal vertexCount is left out of the copy.
            bool hasUV = true;
            bool hasUV2 = true;
            bool hasUV3 = true;
            bool hasUV4 = true;
            bool hasNormals = true;
            bool hasTangents = true;
            bool hasColors = true;
            bool hasBoneWeights = true;
            if ((_mesh.uv == null) || (_mesh.uv.Length != _mesh.vertexCount))
            {
                hasUV = false;
            }
            if ((_mesh.uv2 == null) || (_mesh.uv2.Length != _mesh.vertexCount))
            {
                hasUV2 = false;
            }
            if ((_mesh.uv3 == null) || (_mesh.uv3.Length != _mesh.vertexCount))
            {
                hasUV3 = false;
            }
            if ((_mesh.uv4 == null) || (_mesh.uv4.Length != _mesh.vertexCount))
            {
                hasUV4 = false;
            }
            if ((_mesh.normals == null) || (_mesh.normals.Length != _mesh.vertexCount))
            {
                hasNormals = false;
            }
            if ((_mesh.tangents == null) || (_mesh.tangents.Length != _mesh.vertexCount))
            {
                hasTangents = false;
            }
            if ((_mesh.colors == null) || (_mesh.colors.Length != _mesh.vertexCount))
            {
                hasColors = false;
            }
            if ((_mesh.boneWeights == null) || (_mesh.boneWeights.Length != _mesh.vertexCount))
            {
                hasBoneWeights = false;
            }
            // A running counter for new vertex indices. It continues across submeshes, so the
            // index lists of later submeshes start where the earlier ones ended.
            int newVertexIndex = 0;
            for (int i = 0; i < _mesh.subMeshCount; i++)
            {
                int[] triangles = _mesh.GetTriangles(i);
                newSubMeshTriangles.Add(new List<int>());
                for (int k = 0; k < triangles.Length; k += 3)
                {
                    int vertexIndex1 = triangles[k];
                    int vertexIndex2 = triangles[k + 1];
                    int vertexIndex3 = triangles[k + 2];
                    newSubMeshTriangles[newSubMeshTriangles.Count - 1].Add(newVertexIndex++);
                    newSubMeshTriangles[newSubMeshTriangles.Count - 1].Add(newVertexIndex++);
                    newSubMeshTriangles[newSubMeshTriangles.Count - 1].Add(newVertexIndex++);
                    newVertices.Add(vertices[vertexIndex1]);
                    newVertices.Add(vertices[vertexIndex2]);
                    newVertices.Add(vertices[vertexIndex3]);
                    if (hasUV)
                    {
                        newUVs.Add(uvs[vertexIndex1]);
                        newUVs.Add(uvs[vertexIndex2]);
                        newUVs.Add(uvs[vertexIndex3]);
                    }
                    if (hasUV2)
                    {
                        newUVs2.Add(uvs2[vertexIndex1]);
                        newUVs2.Add(uvs2[vertexIndex2]);
                        newUVs2.Add(uvs2[vertexIndex3]);
                    }
                    if (hasUV3)
                    {
                        newUVs3.Add(uvs3[vertexIndex1]);
                        newUVs3.Add(uvs3[vertexIndex2]);
                        newUVs3.Add(uvs3[vertexIndex3]);
                    }
                    if (hasUV4)
                    {
                        newUVs4.Add(uvs4[vertexIndex1]);
                        newUVs4.Add(uvs4[vertexIndex2]);
                        newUVs4.Add(uvs4[vertexIndex3]);
                    }
                    if (hasNormals)
                    {
                        // The three corner normals are averaged and normalised, and the result is
                        // used for all three corners. For example, (0, 1, 0), (1, 0, 0) and (0, 0,
                        // 1) become about (0.577, 0.577, 0.577).
                        Vector3 faceNormal = ((normals[vertexIndex1] + normals[vertexIndex2]) + normals[vertexIndex3]) / 3f;
                        faceNormal = faceNormal.normalized;
                        newNormals.Add(faceNormal);
                        newNormals.Add(faceNormal);
                        newNormals.Add(faceNormal);
                    }
                    if (hasTangents)
                    {
                        newTangents.Add(tangents[vertexIndex1]);
                        newTangents.Add(tangents[vertexIndex2]);
                        newTangents.Add(tangents[vertexIndex3]);
                    }
                    if (hasColors)
                    {
                        newColors.Add(colors[vertexIndex1]);
                        newColors.Add(colors[vertexIndex2]);
                        newColors.Add(colors[vertexIndex3]);
                    }
                    if (hasBoneWeights)
                    {
                        newBoneWeights.Add(boneWeights[vertexIndex1]);
                        newBoneWeights.Add(boneWeights[vertexIndex2]);
                        newBoneWeights.Add(boneWeights[vertexIndex3]);
                    }
                }
            }
            Mesh mesh = new Mesh();
            // The submesh count must be set before SetTriangles is called for each index j.
            mesh.subMeshCount = _mesh.subMeshCount;
            // The copy is hidden and not saved with the scene until the caller decides what to do
            // with it.
            mesh.hideFlags = HideFlags.HideAndDontSave;
            mesh.vertices = newVertices.ToArray();
            for (int j = 0; j < newSubMeshTriangles.Count; j++)
            {
                mesh.SetTriangles(newSubMeshTriangles[j].ToArray(), j);
            }
            if (hasUV)
            {
                mesh.SetUVs(0, new List<Vector4>(newUVs));
            }
            if (hasUV2)
            {
                mesh.SetUVs(1, new List<Vector4>(newUVs2));
            }
            if (hasUV3)
            {
                mesh.SetUVs(2, new List<Vector4>(newUVs3));
            }
            if (hasUV4)
            {
                mesh.SetUVs(3, new List<Vector4>(newUVs4));
            }
            if (hasNormals)
            {
                mesh.normals = newNormals.ToArray();
            }
            if (hasTangents)
            {
                mesh.tangents = newTangents.ToArray();
            }
            if (hasColors)
            {
                mesh.colors = newColors.ToArray();
            }
            // Bind poses are copied only together with valid bone weights.
            if (hasBoneWeights)
            {
                mesh.boneWeights = newBoneWeights.ToArray();
                mesh.bindposes = _mesh.bindposes;
            }
            return mesh;
        }

        /// <summary>
        /// Concatenates all submesh index lists in order into one submesh. The vertices are
        /// unchanged, so any material split is lost.
        /// </summary>
        private static void RemoveSubMeshes(ref Mesh _mesh)
        {
            List<int> allTriangles = new List<int>();
            for (int i = 0; i < _mesh.subMeshCount; i++)
            {
                allTriangles.AddRange(_mesh.GetTriangles(i));
            }
            // The submesh count drops to one first; assigning triangles then fills that single
            // submesh.
            _mesh.subMeshCount = 1;
            _mesh.triangles = allTriangles.ToArray();
        }

        /// <summary>
        /// Builds one grid mesh per chunk. Each grid has an extra ring of cells around the chunk,
        /// so the normals computed here along chunk edges also see the terrain beyond them.
        /// GenerateTerrainFinalChunks later removes that ring. Meshes are stored in i-then-j order.
        /// </summary>
        private static void GenerateTerrainChunkGrid(out Mesh[] terrainMeshes)
        {
            terrainMeshes = new Mesh[lowPolyTerrainOptions.chunkCountHorizontal * lowPolyTerrainOptions.chunkCountVertical];
            TerrainData data = terrain.terrainData;
            // Vertex counts are turned into segment counts, with at least one segment per axis.
            int segmentCountVertical = lowPolyTerrainOptions.vertexCountVertical - 1;
            int segmentCountHorizontal = lowPolyTerrainOptions.vertexCountHorizontal - 1;
            if (segmentCountVertical < 1)
            {
                segmentCountVertical = 1;
            }
            if (segmentCountHorizontal < 1)
            {
                segmentCountHorizontal = 1;
            }
            int index = -1;
            for (int i = 0; i < lowPolyTerrainOptions.chunkCountHorizontal; i++)
            {
                for (int j = 0; j < lowPolyTerrainOptions.chunkCountVertical; j++)
                {
                    float chunkH_Width = terrain.terrainData.size.x / lowPolyTerrainOptions.chunkCountHorizontal;
                    float chunkH_StartOffset = i * chunkH_Width;
                    float chunkV_Length = terrain.terrainData.size.z / lowPolyTerrainOptions.chunkCountVertical;
                    float chunkV_StartOffset = j * chunkV_Length;
                    if (callback != null)
                    {
                        callback("Generating chunk [" + (index + 1) + " of " + terrainMeshes.Length + "]  ", (1f + index) / ((float)(lowPolyTerrainOptions.chunkCountHorizontal * lowPolyTerrainOptions.chunkCountVertical)));
                    }
                    // For example, a 250-wide chunk with vertexCountHorizontal 6 has 5 segments of
                    // 50 units each.
                    float segmentWidth = chunkH_Width / ((float)segmentCountHorizontal);
                    float segmentLength = chunkV_Length / ((float)segmentCountVertical);
                    // The vertex rows and columns are the segment counts plus one, plus two more
                    // for the border ring. For example, 5 segments give 8 vertex columns.
                    int vertexRowCount = segmentCountVertical + 1 + 2;
                    int vertexColumnCount = segmentCountHorizontal + 1 + 2;
                    List<Vector3> vertices = new List<Vector3>(vertexColumnCount * vertexRowCount);
                    List<int> triangles = new List<int>((segmentCountVertical + 2) * (segmentCountHorizontal + 2) * 2 * 3);
                    Vector2[] uv = new Vector2[vertexColumnCount * vertexRowCount];
                    int lastIndex = -1;
                    for (int k = 0; k < vertexRowCount; k++)
                    {
                        for (int m = 0; m < vertexColumnCount; m++)
                        {
                            // The grid starts one step before the chunk's origin. For example,
                            // with a start of 500 and step 50, the columns are at x = 450, 500, …,
                            // 800.
                            Vector3 position = new Vector3((chunkH_StartOffset + (m * segmentWidth)) - segmentWidth, 0f, (chunkV_StartOffset + (k * segmentLength)) - segmentLength);
                            // Heights come from the terrain in its temporary position at the
                            // origin.
                            position.y = terrain.SampleHeight(position);
                            lastIndex++;
                            vertices.Add(position);
                            // UVs cover the whole terrain from 0 to 1 and are clamped, so ring
                            // vertices outside the terrain reuse the edge values.
                            uv[lastIndex] = new Vector2(Mathf.Clamp01(position.x / data.size.x), Mathf.Clamp01(position.z / data.size.z));
                        }
                    }
                    int rowStart = 0;
                    int nextRowStart = 0;
                    lastIndex = -1;
                    // Each of the (segments + 2)² cells gets two triangles. rowStart is the start
                    // of the current vertex row, and nextRowStart, accumulated, is the start of
                    // the next row.
                    for (int n = 0; n < (segmentCountVertical + 2); n++)
                    {
                        rowStart = n * vertexColumnCount;
                        nextRowStart += vertexColumnCount;
                        for (int col = 0; col < (segmentCountHorizontal + 2); col++)
                        {
                            // Cell corners a = rowStart + col and b = nextRowStart + col give the
                            // triangles (a, b, b + 1) and (a + 1, a, b + 1).
                            triangles.Add(rowStart + col);
                            triangles.Add(nextRowStart + col);
                            triangles.Add((nextRowStart + col) + 1);
                            triangles.Add((rowStart + col) + 1);
                            triangles.Add(rowStart + col);
                            triangles.Add((nextRowStart + col) + 1);
                            lastIndex += 6;
                        }
                    }
                    terrainMeshes[++index] = new Mesh();
                    terrainMeshes[index].name = CorrectName(terrain.gameObject.name) + $"_x{i}_y{j}";
                    terrainMeshes[index].vertices = vertices.ToArray();
                    terrainMeshes[index].triangles = triangles.ToArray();
                    terrainMeshes[index].uv = uv;
                    terrainMeshes[index].RecalculateBounds();
                    // Normals are computed while the border ring is still attached, so edge
                    // vertices take outer triangles into account.
                    terrainMeshes[index].RecalculateNormals();
                    // Tangents come from GenerateTangents using positions, triangles, normals and
                    // UV0.
                    GenerateTangents(terrainMeshes[index].vertices, terrainMeshes[index].triangles, terrainMeshes[index].normals, terrainMeshes[index].uv, out Vector4[] tangents);
                    terrainMeshes[index].tangents = tangents;
                }
            }
        }

        /// <summary>
        /// Bakes splat colours into a bordered chunk grid, flattens it, then removes the border
        /// cells from triangles and vertices so that only the chunk's own cells remain. The mesh
        /// passed by reference is replaced by the result.
        /// </summary>
        private static void GenerateTerrainFinalChunks(ref Mesh _orgMesh, int _meshIndex, float _chunkH_Width, float _chunkH_StartOffset, float _chunkV_Length, float _chunkV_StartOffset)
        {
            TerrainData data = terrain.terrainData;
            // These are the vertex rows and columns of the bordered grid: vertex count plus two.
            // They must match the layout built by GenerateTerrainChunkGrid.
            int vertexRowCount = lowPolyTerrainOptions.vertexCountVertical + 2;
            int vertexColumnCount = lowPolyTerrainOptions.vertexCountHorizontal + 2;
            Vector2[] uv = _orgMesh.uv;
            Color[] bakedColors = new Color[vertexColumnCount * vertexRowCount];
            int lastIndex = -1;
            if (lowPolyTerrainOptions != null)
            {
                Color splatColor;
                Color[] sampleArray = null;
                lastIndex = -1;
                for (int i = 0; i < vertexRowCount; i++)
                {
                    for (int k = 0; k < vertexColumnCount; k++)
                    {
                        // Scaling by 0.999 keeps a UV of 1 just inside the range. For example,
                        // with a 512-wide alphamap it maps to texel round(511.49) = 511, and the
                        // clamp catches any other overshoot.
                        Vector2 vertexUV = uv[++lastIndex] * 0.999f;
                        int x = Mathf.Clamp(Mathf.RoundToInt(vertexUV.x * data.alphamapWidth), 0, data.alphamapWidth - 1);
                        int y = Mathf.Clamp(Mathf.RoundToInt(vertexUV.y * data.alphamapHeight), 0, data.alphamapHeight - 1);
                        // Reads the splat weights of a single alphamap texel, one weight per
                        // layer.
                        float[,,] alphamaps = data.GetAlphamaps(x, y, 1, 1);
                        splatColor = Color.clear;
                        // Each layer is sampled at its own tiling and weighted by its alphamap
                        // value. The weighted samples are summed.
                        for (int n = 0; n < splatmaps.Length; n++)
                        {
                            float weight = alphamaps[0, 0, n];
                            Vector2 uv2 = new Vector2(vertexUV.x, vertexUV.y);
                            // Converts the terrain UV to world units, then to repeats of the
                            // layer's tile. For example, u = 0.3 on a 500-wide terrain with tile
                            // size 15 gives 10 repeats, before the offset divided by tile size is
                            // added.
                            uv2.x = (uv2.x * data.size.x) / splatmapSize[n].x;
                            uv2.y = (uv2.y * data.size.z) / splatmapSize[n].y;
                            uv2.x += splatmapOffset[n].x / splatmapSize[n].x;
                            uv2.y += splatmapOffset[n].y / splatmapSize[n].y;
                            splatColor += splatmaps[n].GetPixelBilinear(uv2.x, uv2.y) * weight;
                        }
                        // TextureAlphaInvert, One and Zero overwrite the blended alpha. Any other
                        // alpha option keeps the weighted sum.
                        if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.TextureAlphaInvert)
                        {
                            splatColor.a = 1f - splatColor.a;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.One)
                        {
                            splatColor.a = 1f;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.Zero)
                        {
                            splatColor.a = 0f;
                        }
                        bakedColors[lastIndex] = splatColor;
                    }
                }
                Color[] cornerColors = null;
                // Hard sampling takes one sample per triangle, at the UV centroid of its three
                // corners.
                if (lowPolyTerrainOptions.samplingType == LowPolyTerrainOptions.SAMPLING_TYPE.Hard)
                {
                    sampleArray = new Color[_orgMesh.triangles.Length / 3];
                    lastIndex = -1;
                    for (int m = 0; m < _orgMesh.triangles.Length; m += 3)
                    {
                        int vertexIndex1 = _orgMesh.triangles[m];
                        int vertexIndex2 = _orgMesh.triangles[m + 1];
                        int vertexIndex3 = _orgMesh.triangles[m + 2];
                        Vector2 centroidUV = (uv[vertexIndex1] * 0.999f) + (uv[vertexIndex2] * 0.999f) + (uv[vertexIndex3] * 0.999f);
                        centroidUV /= 3f;
                        int alphamapX = Mathf.Clamp(Mathf.RoundToInt(centroidUV.x * data.alphamapWidth), 0, data.alphamapWidth - 1);
                        int alphamapY = Mathf.Clamp(Mathf.RoundToInt(centroidUV.y * data.alphamapHeight), 0, data.alphamapHeight - 1);
                        float[,,] alphamaps = data.GetAlphamaps(alphamapX, alphamapY, 1, 1);
                        splatColor = Color.clear;
                        for (int n = 0; n < splatmaps.Length; n++)
                        {
                            float weight = alphamaps[0, 0, n];
                            Vector2 uv2 = new Vector2(centroidUV.x, centroidUV.y);
                            uv2.x = (uv2.x * data.size.x) / splatmapSize[n].x;
                            uv2.y = (uv2.y * data.size.z) / splatmapSize[n].y;
                            uv2.x += splatmapOffset[n].x / splatmapSize[n].x;
                            uv2.y += splatmapOffset[n].y / splatmapSize[n].y;
                            splatColor += splatmaps[n].GetPixelBilinear(uv2.x, uv2.y) * weight;
                        }
                        if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.TextureAlphaInvert)
                        {
                            splatColor.a = 1f - splatColor.a;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.One)
                        {
                            splatColor.a = 1f;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.Zero)
                        {
                            splatColor.a = 0f;
                        }
                        sampleArray[++lastIndex] = splatColor;
                    }
                }
                // One colour per triangle corner, in triangle order. After flattening, entry k
                // therefore belongs to new vertex k.
                cornerColors = new Color[_orgMesh.triangles.Length];
                lastIndex = -1;
                for (int j = 0; j < _orgMesh.triangles.Length; j += 3)
                {
                    int vertexIndex1 = _orgMesh.triangles[j];
                    int vertexIndex2 = _orgMesh.triangles[j + 1];
                    int vertexIndex3 = _orgMesh.triangles[j + 2];
                    Color cornerColor1 = Color.white;
                    Color cornerColor2 = Color.white;
                    Color cornerColor3 = Color.white;
                    switch (lowPolyTerrainOptions.samplingType)
                    {
                        case LowPolyTerrainOptions.SAMPLING_TYPE.Hard:
                        {
                            Color triangleColor = sampleArray[j / 3];
                            cornerColor3 = triangleColor;
                            cornerColor2 = triangleColor;
                            cornerColor1 = triangleColor;
                            break;
                        }
                        case LowPolyTerrainOptions.SAMPLING_TYPE.Smooth:
                        {
                            // Smooth sampling averages the three corner colours computed above, so
                            // each triangle still gets a single colour.
                            Color averageColor = ((bakedColors[vertexIndex1] + bakedColors[vertexIndex2]) + bakedColors[vertexIndex3]) / 3f;
                            cornerColor3 = averageColor;
                            cornerColor2 = averageColor;
                            cornerColor1 = averageColor;
                            break;
                        }
                    }
                    cornerColors[++lastIndex] = cornerColor1;
                    cornerColors[++lastIndex] = cornerColor2;
                    cornerColors[++lastIndex] = cornerColor3;
                }
                bakedColors = cornerColors;
            }
            string name = _orgMesh.name;
            // Flattening keeps the triangle order used for cornerColors, which lets colours be
            // copied index by index.
            _orgMesh = CopyMeshAsLowPoly(ref _orgMesh);
            _orgMesh.name = CorrectName(name);
            Color[] meshColors = new Color[_orgMesh.vertexCount];
            if (lowPolyTerrainOptions == null)
            {
                for (int m = 0; m < _orgMesh.vertexCount; m++)
                {
                    meshColors[m] = defaultColor;
                }
            }
            else
            {
                for (int m = 0; m < _orgMesh.vertexCount; m++)
                {
                    meshColors[m] = bakedColors[m];
                }
            }
            // As with meshes, colours are converted to linear space when the project uses it.
            if (QualitySettings.activeColorSpace == ColorSpace.Linear)
            {
                for (int l = 0; l < meshColors.Length; l++)
                {
                    meshColors[l] = meshColors[l].linear;
                }
            }
            _orgMesh.colors = meshColors;
            // After flattening, triangle t uses vertices 3t to 3t + 2, and each grid cell
            // contributes six vertices, row by row. The border cells are the whole first row of
            // cells, the first and last cells of each inner row, and the whole last row.
            List<int> triangles = new List<int>(_orgMesh.triangles);
            List<Vector3> vertices = new List<Vector3>(_orgMesh.vertices);
            // Holds the flattened vertex indices of all border cells. For example, vertex counts
            // of 2 × 2 give a 3 × 3-cell grid with 8 border cells, which is 48 vertices.
            int[] borderVertices = new int[(12 * (lowPolyTerrainOptions.vertexCountHorizontal - 1)) + (12 * (lowPolyTerrainOptions.vertexCountVertical - 1)) + 24];
            // The number of flattened vertices in one row of cells: six per cell,
            // vertexCountHorizontal + 1 cells.
            int rowVertexCount = 6 * (lowPolyTerrainOptions.vertexCountHorizontal + 1);
            int borderIndex = 0;
            // The first row of cells is border in full.
            for (int m = 0; m < rowVertexCount; m++)
            {
                borderVertices[borderIndex++] = triangles[m];
            }
            // After the first row, vertexIndex points at the last vertex of that row.
            int vertexIndex = rowVertexCount - 1;
            for (int n = 0; n < (lowPolyTerrainOptions.vertexCountVertical - 1); n++)
            {
                for (int k = 0; k < 6; k++)
                {
                    vertexIndex++;
                    borderVertices[borderIndex++] = triangles[vertexIndex];
                }
                // For each inner row, the first cell's six vertices are taken, the inner cells are
                // skipped, and the last cell's six vertices are taken.
                vertexIndex += rowVertexCount - 12;
                for (int k = 0; k < 6; k++)
                {
                    vertexIndex++;
                    borderVertices[borderIndex++] = triangles[vertexIndex];
                }
            }
            // Collects the whole last row of cells, continuing from where vertexIndex stopped.
            for (int m = 1; m < (rowVertexCount + 1); m++)
            {
                borderVertices[borderIndex++] = triangles[vertexIndex + m];
            }
            // Holds the triangle indices of the border cells in the same pattern: two triangles
            // per border cell, ascending.
            int[] borderTriangles = new int[4 * ((lowPolyTerrainOptions.vertexCountHorizontal - 1) + (lowPolyTerrainOptions.vertexCountVertical - 1) + 2)];
            borderIndex = 0;
            int triangleIndex = 0;
            for (int cell = 0; cell < (lowPolyTerrainOptions.vertexCountHorizontal + 1); cell++)
            {
                borderTriangles[borderIndex++] = triangleIndex++;
                borderTriangles[borderIndex++] = triangleIndex++;
            }
            for (int row = 0; row < (lowPolyTerrainOptions.vertexCountVertical - 1); row++)
            {
                borderTriangles[borderIndex++] = triangleIndex++;
                borderTriangles[borderIndex++] = triangleIndex++;
                triangleIndex += 2 * (lowPolyTerrainOptions.vertexCountHorizontal - 1);
                borderTriangles[borderIndex++] = triangleIndex++;
                borderTriangles[borderIndex++] = triangleIndex++;
            }
            for (int cell = 0; cell < (lowPolyTerrainOptions.vertexCountHorizontal + 1); cell++)
            {
                borderTriangles[borderIndex++] = triangleIndex++;
                borderTriangles[borderIndex++] = triangleIndex++;
            }
            // Removing from the end keeps the positions of triangles still to be removed valid.
            // Each triangle takes out its three index entries.
            for (int i = borderTriangles.Length - 1; i >= 0; i--)
            {
                int index = borderTriangles[i];
                triangles.RemoveAt((index * 3) + 2);
                triangles.RemoveAt((index * 3) + 1);
                triangles.RemoveAt(index * 3);
            }
            // Shifts each remaining index down by the number of border vertices before it. For
            // example, with 2 × 2 vertices, the only inner cell originally used vertices 24 to 29,
            // and indexShift = 18 + 6 = 24 maps them to 0 to 5.
            int indexShift = (((lowPolyTerrainOptions.vertexCountHorizontal + 1) * 2) * 3) + 6;
            lastIndex = -1;
            for (int row = 0; row < (lowPolyTerrainOptions.vertexCountVertical - 1); row++)
            {
                for (int cell = 0; cell < (lowPolyTerrainOptions.vertexCountHorizontal - 1); cell++)
                {
                    triangles[++lastIndex] -= indexShift;
                    triangles[++lastIndex] -= indexShift;
                    triangles[++lastIndex] -= indexShift;
                    triangles[++lastIndex] -= indexShift;
                    triangles[++lastIndex] -= indexShift;
                    triangles[++lastIndex] -= indexShift;
                }
                // Moving to the next inner row skips two more border cells: the last cell of this
                // row and the first cell of the next, 12 vertices in all.
                indexShift += 12;
            }
            // Removing in descending index order keeps the remaining indices in borderVertices valid.
            for (int m = borderVertices.Length - 1; m >= 0; m--)
            {
                vertices.RemoveAt(borderVertices[m]);
            }
            List<Vector2> uvs = new List<Vector2>(_orgMesh.uv);
            List<Vector3> normals = new List<Vector3>(_orgMesh.normals);
            List<Vector4> tangents = new List<Vector4>(_orgMesh.tangents);
            List<Color> colors = new List<Color>(_orgMesh.colors);
            for (int m = borderVertices.Length - 1; m >= 0; m--)
            {
                uvs.RemoveAt(borderVertices[m]);
                normals.RemoveAt(borderVertices[m]);
                tangents.RemoveAt(borderVertices[m]);
                colors.RemoveAt(borderVertices[m]);
            }
            // Clear drops the old attribute arrays, so vertices are assigned first and the
            // triangles then refer to the shortened vertex list.
            _orgMesh.Clear();
            _orgMesh.vertices = vertices.ToArray();
            _orgMesh.triangles = triangles.ToArray();
            _orgMesh.uv = uvs.ToArray();
            // UV0 is reused as the second UV set.
            _orgMesh.uv2 = uvs.ToArray();
            _orgMesh.normals = normals.ToArray();
            _orgMesh.tangents = tangents.ToArray();
            _orgMesh.colors = colors.ToArray();
        }

        /// <summary>
        /// Builds a single-chunk terrain mesh as a regular grid over the whole terrain, with no
        /// border ring. It then bakes splat colours in the same way as GenerateTerrainFinalChunks,
        /// flattens the mesh and assigns one colour per new vertex.
        /// </summary>
        private static Mesh GenerateTerrain()
        {
            Color[] cornerColors;
            Color[] sampleArray = null;
            TerrainData data = terrain.terrainData;
            int segmentCountVertical = lowPolyTerrainOptions.vertexCountVertical - 1;
            int segmentCountHorizontal = lowPolyTerrainOptions.vertexCountHorizontal - 1;
            // The segment size is the terrain size divided by the segment count. For example,
            // vertexCountHorizontal 3 on a 100-wide terrain gives segments of 50 and columns at x
            // = 0, 50 and 100.
            float segmentWidth = data.size.x / ((float) segmentCountHorizontal);
            float segmentLength = data.size.z / ((float) segmentCountVertical);
            int vertexRowCount = segmentCountVertical + 1;
            int vertexColumnCount = segmentCountHorizontal + 1;
            Vector3[] vertices = new Vector3[vertexColumnCount * vertexRowCount];
            // Two triangles per grid cell. For example, 3 × 3 vertices give 4 cells, 8 triangles
            // and 24 indices, so the flattened mesh has 24 vertices.
            int[] triangles = new int[(segmentCountVertical * segmentCountHorizontal) * 2 * 3];
            Vector2[] uv = new Vector2[vertexColumnCount * vertexRowCount];
            int lastIndex = -1;
            for (int i = 0; i < vertexRowCount; i++)
            {
                for (int k = 0; k < vertexColumnCount; k++)
                {
                    Vector3 position = new Vector3(k * segmentWidth, 0f, i * segmentLength);
                    position.y = terrain.SampleHeight(position);
                    vertices[++lastIndex] = position;
                    uv[lastIndex] = new Vector2(Mathf.Clamp01(position.x / data.size.x), Mathf.Clamp01(position.z / data.size.z));
                }
            }
            int rowStart = 0;
            int nextRowStart = 0;
            lastIndex = -1;
            // Same cell triangulation as the chunk grid: a = row start + col, b = next row start +
            // col, triangles (a, b, b + 1) and (a + 1, a, b + 1).
            for (int j = 0; j < segmentCountVertical; j++)
            {
                rowStart = j * vertexColumnCount;
                nextRowStart += vertexColumnCount;
                for (int m = 0; m < segmentCountHorizontal; m++)
                {
                    triangles[++lastIndex] = rowStart + m;
                    triangles[++lastIndex] = nextRowStart + m;
                    triangles[++lastIndex] = (nextRowStart + m) + 1;
                    triangles[++lastIndex] = (rowStart + m) + 1;
                    triangles[++lastIndex] = rowStart + m;
                    triangles[++lastIndex] = (nextRowStart + m) + 1;
                }
            }
            Mesh mesh = new Mesh();
            mesh.name = CorrectName(terrain.gameObject.name);
            mesh.hideFlags = HideFlags.HideAndDontSave;
            mesh.vertices = vertices;
            mesh.triangles = triangles;
            mesh.uv = uv;
            mesh.uv2 = uv;
            mesh.RecalculateBounds();
            mesh.RecalculateNormals();
            // Normals and tangents are computed on the shared-vertex grid before flattening, so
            // each flat normal averages smoothed corner normals.
            GenerateTangents(mesh.vertices, mesh.triangles, mesh.normals, mesh.uv, out Vector4[] tangents);
            mesh.tangents = tangents;
            Color[] bakedColors = new Color[vertexColumnCount * vertexRowCount];
            if (lowPolyTerrainOptions != null)
            {
                Color splatColor;
                lastIndex = -1;
                for (int i = 0; i < vertexRowCount; i++)
                {
                    for (int k = 0; k < vertexColumnCount; k++)
                    {
                        // Per-vertex splat colour, computed as in the chunk path: one alphamap
                        // texel, tiled layer samples, weighted sum, then the alpha option.
                        Vector2 vertexUV = uv[++lastIndex] * 0.999f;
                        int x = Mathf.Clamp(Mathf.RoundToInt(vertexUV.x * data.alphamapWidth), 0, data.alphamapWidth - 1);
                        int y = Mathf.Clamp(Mathf.RoundToInt(vertexUV.y * data.alphamapHeight), 0, data.alphamapHeight - 1);
                        float[,,] alphamaps = data.GetAlphamaps(x, y, 1, 1);
                        splatColor = Color.clear;
                        for (int n = 0; n < splatmaps.Length; n++)
                        {
                            float weight = alphamaps[0, 0, n];
                            Vector2 uv2 = new Vector2(vertexUV.x, vertexUV.y);
                            uv2.x = (uv2.x * data.size.x) / splatmapSize[n].x;
                            uv2.y = (uv2.y * data.size.z) / splatmapSize[n].y;
                            uv2.x += splatmapOffset[n].x / splatmapSize[n].x;
                            uv2.y += splatmapOffset[n].y / splatmapSize[n].y;
                            splatColor += splatmaps[n].GetPixelBilinear(uv2.x, uv2.y) * weight;
                        }
                        if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.TextureAlphaInvert)
                        {
                            splatColor.a = 1f - splatColor.a;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.One)
                        {
                            splatColor.a = 1f;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.Zero)
                        {
                            splatColor.a = 0f;
                        }
                        bakedColors[lastIndex] = splatColor;
                    }
                }
                // Hard sampling adds one centroid sample per triangle, stored in triangle order.
                if (lowPolyTerrainOptions.samplingType == LowPolyTerrainOptions.SAMPLING_TYPE.Hard)
                {
                    sampleArray = new Color[mesh.triangles.Length / 3];
                    lastIndex = -1;
                    for (int m = 0; m < mesh.triangles.Length; m += 3)
                    {
                        int vertexIndex1 = mesh.triangles[m];
                        int vertexIndex2 = mesh.triangles[m + 1];
                        int vertexIndex3 = mesh.triangles[m + 2];
                        Vector2 centroidUV = (uv[vertexIndex1] * 0.999f) + (uv[vertexIndex2] * 0.999f) + (uv[vertexIndex3] * 0.999f);
                        centroidUV /= 3f;
                        int alphamapX = Mathf.Clamp(Mathf.RoundToInt(centroidUV.x * data.alphamapWidth), 0, data.alphamapWidth - 1);
                        int alphamapY = Mathf.Clamp(Mathf.RoundToInt(centroidUV.y * data.alphamapHeight), 0, data.alphamapHeight - 1);
                        float[,,] alphamaps = data.GetAlphamaps(alphamapX, alphamapY, 1, 1);
                        splatColor = Color.clear;
                        for (int n = 0; n < splatmaps.Length; n++)
                        {
                            float weight = alphamaps[0, 0, n];
                            Vector2 uv2 = new Vector2(centroidUV.x, centroidUV.y);
                            uv2.x = (uv2.x * data.size.x) / splatmapSize[n].x;
                            uv2.y = (uv2.y * data.size.z) / splatmapSize[n].y;
                            uv2.x += splatmapOffset[n].x / splatmapSize[n].x;
                            uv2.y += splatmapOffset[n].y / splatmapSize[n].y;
                            splatColor += splatmaps[n].GetPixelBilinear(uv2.x, uv2.y) * weight;
                        }
                        if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.TextureAlphaInvert)
                        {
                            splatColor.a = 1f - splatColor.a;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.One)
                        {
                            splatColor.a = 1f;
                        }
                        else if (lowPolyTerrainOptions.alpha == LowPolyTerrainOptions.ALPHA.Zero)
                        {
                            splatColor.a = 0f;
                        }
                        sampleArray[++lastIndex] = splatColor;
                    }
                }
                // Expanded to one colour per triangle corner, so it lines up with the vertices
                // after flattening.
                cornerColors = new Color[mesh.triangles.Length];
                lastIndex = -1;
                for (int j = 0; j < mesh.triangles.Length; j += 3)
                {
                    int vertexIndex1 = mesh.triangles[j];
                    int vertexIndex2 = mesh.triangles[j + 1];
                    int vertexIndex3 = mesh.triangles[j + 2];
                    Color cornerColor1 = Color.white;
                    Color cornerColor2 = Color.white;
                    Color cornerColor3 = Color.white;
                    switch (lowPolyTerrainOptions.samplingType)
                    {
                        case LowPolyTerrainOptions.SAMPLING_TYPE.Hard:
                        {
                            Color triangleColor = sampleArray[j / 3];
                            cornerColor3 = triangleColor;
                            cornerColor2 = triangleColor;
                            cornerColor1 = triangleColor;
                            break;
                        }
                        case LowPolyTerrainOptions.SAMPLING_TYPE.Smooth:
                        {
                            Color averageColor = ((bakedColors[vertexIndex1] + bakedColors[vertexIndex2]) + bakedColors[vertexIndex3]) / 3f;
                            cornerColor3 = averageColor;
                            cornerColor2 = averageColor;
                            cornerColor1 = averageColor;
                            break;
                        }
                    }
                    cornerColors[++lastIndex] = cornerColor1;
                    cornerColors[++lastIndex] = cornerColor2;
                    cornerColors[++lastIndex] = cornerColor3;
                }
                bakedColors = cornerColors;
            }
            string name = mesh.name;
            // Flattening replaces the grid mesh, and the name is cleaned again.
            mesh = CopyMeshAsLowPoly(ref mesh);
            mesh.name = CorrectName(name);
            Color[] meshColors = new Color[mesh.vertexCount];
            if (lowPolyTerrainOptions == null)
            {
                for (int m = 0; m < mesh.vertexCount; m++)
                {
                    meshColors[m] = defaultColor;
                }
            }
            else
            {
                for (int m = 0; m < mesh.vertexCount; m++)
                {
                    meshColors[m] = bakedColors[m];
                }
            }
            if (QualitySettings.activeColorSpace == ColorSpace.Linear)
            {
                for (int l = 0; l < meshColors.Length; l++)
                {
                    meshColors[l] = meshColors[l].linear;
                }
            }
            // Colours are assigned in flattened vertex order.
            mesh.colors = meshColors;
            return mesh;
        }

        /// <summary>
        /// Produces the three corner colours for one triangle. Both modes give all three corners
        /// the same colour, which keeps every face a single flat colour.
        /// </summary>
        private static void GetSampledTexture(LowPolyMeshOptions.SAMPLING_TYPE _samplingType, Texture2D _texture, Vector2 _uv1, Vector2 _uv2, Vector2 _uv3, out Color _color1, out Color _color2, out Color _color3)
        {
            switch (_samplingType)
            {
                case LowPolyMeshOptions.SAMPLING_TYPE.Smooth:
                    {
                        // Smooth sampling reads the texture at each corner UV and averages the
                        // three samples.
                        Color averageColor = _texture.GetPixelBilinear(_uv1.x, _uv1.y);
                        averageColor += _texture.GetPixelBilinear(_uv2.x, _uv2.y);
                        averageColor += _texture.GetPixelBilinear(_uv3.x, _uv3.y);
                        averageColor /= 3f;
                        _color3 = _color2 = _color1 = averageColor;
                        break;
                    }
                case LowPolyMeshOptions.SAMPLING_TYPE.Hard:
                default:
                    {
                        // Hard sampling and any unlisted type read once at the UV centroid. For
                        // example, corners (0, 0), (1, 0) and (0, 1) are sampled at (0.333,
                        // 0.333).
                        Vector2 centroidUV = ((_uv1 + _uv2) + _uv3) / 3f;
                        _color1 = _texture.GetPixelBilinear(centroidUV.x, centroidUV.y);
                        _color2 = _color1;
                        _color3 = _color1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Tries to get a readable Texture2D from a procedural material property. It makes the
        /// material's textures readable, rebuilds them and copies the generated texture's pixels
        /// into a new texture. On any failure _texture stays null.
        /// </summary>
        private static void TryProceduralMaterial(Material _mat, string _textureProperty, out Texture2D _texture)
        {
            _texture = null;
            if (ProceduralMaterial.isSupported && (((_mat != null) && !string.IsNullOrEmpty(_textureProperty)) && _mat.HasProperty(_textureProperty)))
            {
                ProceduralTexture generatedTexture = null;
                ProceduralMaterial material = _mat as ProceduralMaterial;
                if (material != null)
                {
                    // Setting isReadable and then rebuilding immediately is needed before the
                    // generated texture's pixels can be read.
                    material.isReadable = true;
                    material.RebuildTexturesImmediately();
                    try
                    {
                        // The generated texture is looked up by the name of the texture currently
                        // bound to the property. Exceptions, for example an empty property, leave
                        // it null.
                        generatedTexture = material.GetGeneratedTexture(_mat.GetTexture(_textureProperty).name);
                    }
                    catch
                    {
                    }
                    if (generatedTexture != null)
                    {
                        // The pixels are copied into a plain Texture2D so the rest of the pipeline
                        // can treat it like any other texture.
                        _texture = new Texture2D(generatedTexture.width, generatedTexture.height);
                        _texture.SetPixels32(generatedTexture.GetPixels32(0, 0, generatedTexture.width, generatedTexture.height));
                        _texture.Apply();
                        if (proceduralTextures == null)
                        {
                            proceduralTextures = new List<Texture2D>();
                        }
                        // The copy is recorded so Cleanup destroys it after the conversion.
                        proceduralTextures.Add(_texture);
                    }
                }
            }
        }

        /// <summary>
        /// Computes per-vertex tangents from positions, UVs and normals. Every triangle adds its
        /// UV-aligned tangent and bitangent to its three vertices. Each summed tangent is then made
        /// perpendicular to the normal, and w stores the handedness as ±1.
        /// </summary>
        private static void GenerateTangents(Vector3[] _vertices, int[] _triangles, Vector3[] _normals, Vector2[] _texcoords, out Vector4[] _tangents)
        {
            int vertexCount = _vertices.Length;
            int triangleCount = _triangles.Length / 3;
            _tangents = new Vector4[vertexCount];
            Vector3[] tangentSums = new Vector3[vertexCount];
            Vector3[] bitangentSums = new Vector3[vertexCount];
            int triangleOffset = 0;
            for (int i = 0; i < triangleCount; i++)
            {
                int vertexIndex1 = _triangles[triangleOffset];
                int vertexIndex2 = _triangles[triangleOffset + 1];
                int vertexIndex3 = _triangles[triangleOffset + 2];
                Vector3 position1 = _vertices[vertexIndex1];
                Vector3 position2 = _vertices[vertexIndex2];
                Vector3 position3 = _vertices[vertexIndex3];
                Vector2 uv1 = _texcoords[vertexIndex1];
                Vector2 uv2 = _texcoords[vertexIndex2];
                Vector2 uv3 = _texcoords[vertexIndex3];
                float x1 = position2.x - position1.x;
                float x2 = position3.x - position1.x;
                float y1 = position2.y - position1.y;
                float y2 = position3.y - position1.y;
                float z1 = position2.z - position1.z;
                float z2 = position3.z - position1.z;
                float s1 = uv2.x - uv1.x;
                float s2 = uv3.x - uv1.x;
                float t1 = uv2.y - uv1.y;
                float t2 = uv3.y - uv1.y;
                float inverseDeterminant = 0f;
                // A zero UV determinant (a triangle collapsed in UV space) leaves the factor at 0,
                // so that triangle adds nothing.
                if ((s1 * t2) - (s2 * t1) != 0f)
                {
                    inverseDeterminant = 1f / ((s1 * t2) - (s2 * t1));
                }
                // uDirection is the direction in which U increases across the triangle, and
                // vDirection the direction in which V increases. Both are expressed in object space.
                Vector3 uDirection = new Vector3((((t2 * x1) - (t1 * x2)) * inverseDeterminant), (((t2 * y1) - (t1 * y2)) * inverseDeterminant), (((t2 * z1) - (t1 * z2)) * inverseDeterminant));
                Vector3 vDirection = new Vector3((((s1 * x2) - (s2 * x1)) * inverseDeterminant), (((s1 * y2) - (s2 * y1)) * inverseDeterminant), (((s1 * z2) - (s2 * z1)) * inverseDeterminant));
                // Each corner accumulates the contribution, so shared vertices end up with the sum
                // over their triangles.
                tangentSums[vertexIndex1] += uDirection;
                tangentSums[vertexIndex2] += uDirection;
                tangentSums[vertexIndex3] += uDirection;
                bitangentSums[vertexIndex1] += vDirection;
                bitangentSums[vertexIndex2] += vDirection;
                bitangentSums[vertexIndex3] += vDirection;
                triangleOffset += 3;
            }
            for (int j = 0; j < vertexCount; j++)
            {
                Vector3 normal = _normals[j];
                Vector3 tangent = tangentSums[j];
                // OrthoNormalize normalises the normal, then removes from the tangent its part
                // along the normal and normalises the result.
                Vector3.OrthoNormalize(ref normal, ref tangent);
                _tangents[j].x = tangent.x;
                _tangents[j].y = tangent.y;
                _tangents[j].z = tangent.z;
                // w is −1 when cross(normal, tangent) points away from the accumulated bitangent,
                // and +1 otherwise.
                _tangents[j].w = (Vector3.Dot(Vector3.Cross(normal, tangent), bitangentSums[j]) < 0f) ? -1f : 1f;
            }
        }

        /// <summary>
        /// Copies one mip level of _srcTexture into a new ARGB32 texture without mipmaps. The new
        /// size is 2^(log2(size) − _mipmap), clamped at 2^0. For example, 1024 × 512 at level 2
        /// gives 256 × 128.
        /// </summary>
        private static Texture2D GetTextureByMipmap(Texture2D _srcTexture, int _mipmap)
        {
            int widthExponent = Pow2(_srcTexture.width) - _mipmap;
            int heightExponent = Pow2(_srcTexture.height) - _mipmap;
            if (widthExponent < 0)
            {
                widthExponent = 0;
            }
            if (heightExponent < 0)
            {
                heightExponent = 0;
            }
            Texture2D dstTexture = new Texture2D((int)Mathf.Pow(2f, (float)widthExponent), (int)Mathf.Pow(2f, (float)heightExponent), TextureFormat.ARGB32, false);
            dstTexture.name = _srcTexture.name + "_mipmap_" + _mipmap;
            dstTexture.wrapMode = _srcTexture.wrapMode;
            dstTexture.hideFlags = HideFlags.HideAndDontSave;
            // GetPixels(_mipmap) returns the pixels of that mip level only.
            dstTexture.SetPixels(_srcTexture.GetPixels(_mipmap));
            dstTexture.Apply();
            return dstTexture;
        }

        /// <summary>
        /// Blurs a texture on the GPU: it downsamples into a render texture, runs the blur shader's
        /// two passes repeatedly, and reads the result back into _dstTexture, creating it or
        /// resizing it as needed. If the shader is missing, it copies the source unblurred and logs
        /// a warning.
        /// </summary>
        private static void BlurTexture(Texture2D _srcTexture, int _iterationCount, int _downSample, ref Texture2D _dstTexture)
        {
            if (_srcTexture == null)
            {
                Tools.ConsoleDebug(LogType.Error, "Error BlurImageGPU()\n'_srcTexture' == null", null, null);
            }
            else
            {
                Shader shader = Shader.Find("Hidden/VacuumShaders/Low Poly Mesh Generator/Blur");
                // The fallback copy keeps the source's size, so callers always get a usable
                // _dstTexture.
                if (shader == null)
                {
                    if (_dstTexture != null)
                    {
                        _dstTexture.Resize(_srcTexture.width, _srcTexture.height, TextureFormat.ARGB32, false);
                    }
                    else
                    {
                        _dstTexture = new Texture2D(_srcTexture.width, _srcTexture.height, TextureFormat.ARGB32, false);
                    }
                    _dstTexture.SetPixels(_srcTexture.GetPixels());
                    _dstTexture.Apply();
                    Tools.ConsoleDebug(LogType.Warning, "Shader 'Hidden/VacuumShaders/Low Poly Mesh Generator/Blur' is missing.\n'" + _srcTexture.name + "' will not be blured.", null, null);
                }
                else
                {
                    // There are 1 to 64 blur iterations, and the downsample exponent ranges from 0
                    // to 5, so the largest reduction is by 32.
                    _iterationCount = Mathf.Clamp(_iterationCount, 1, 0x40);
                    _downSample = Mathf.Clamp(_downSample, 0, 5);
                    Material mat = new Material(shader);
                    // For example, a 1024 × 512 source with downsample 2 gives 256 × 128. Any side
                    // smaller than 4 is raised to 4.
                    int width = (int)(((float)_srcTexture.width) / Mathf.Pow(2f, (float)_downSample));
                    int height = (int)(((float)_srcTexture.height) / Mathf.Pow(2f, (float)_downSample));
                    if (width < 4)
                    {
                        width = 4;
                    }
                    if (height < 4)
                    {
                        height = 4;
                    }
                    RenderTexture temporary = RenderTexture.GetTemporary(width, height);
                    temporary.wrapMode = TextureWrapMode.Clamp;
                    RenderTexture dest = RenderTexture.GetTemporary(width, height);
                    dest.wrapMode = TextureWrapMode.Clamp;
                    // The first blit only scales the source into the smaller render texture.
                    Graphics.Blit(_srcTexture, temporary);
                    // Each iteration runs pass 0 from temporary to dest and pass 1 back, so the
                    // result always ends in temporary.
                    for (int i = 0; i < _iterationCount; i++)
                    {
                        Graphics.Blit(temporary, dest, mat, 0);
                        Graphics.Blit(dest, temporary, mat, 1);
                    }
                    // ReadPixels reads from the active render texture, so temporary is made active
                    // for the read-back.
                    RenderTexture previousActive = RenderTexture.active;
                    RenderTexture.active = temporary;
                    if (_dstTexture != null)
                    {
                        _dstTexture.Resize(width, height, TextureFormat.ARGB32, false);
                    }
                    else
                    {
                        _dstTexture = new Texture2D(width, height, TextureFormat.ARGB32, false);
                    }
                    _dstTexture.ReadPixels(new Rect(0f, 0f, (float)width, (float)height), 0, 0);
                    _dstTexture.Apply();
                    _dstTexture.wrapMode = TextureWrapMode.Clamp;
                    // The active render texture is set to null afterwards, and the earlier one is
                    // put back only in play mode.
                    RenderTexture.active = null;
                    if (Application.isPlaying)
                    {
                        RenderTexture.active = previousActive;
                    }
                    // The material and both temporary render textures are released on every blur.
                    UnityEngine.Object.DestroyImmediate(mat);
                    RenderTexture.ReleaseTemporary(temporary);
                    RenderTexture.ReleaseTemporary(dest);
                }
            }
        }

        /// <summary>
        /// Returns log2 of a power of two from 2 to 8192. For example, 256 gives 8. Every other
        /// value, including 1, returns 1.
        /// </summary>
        private static int Pow2(int _value)
        {
            switch (_value)
            {
                case 2:
                    return 1;

                case 4:
                    return 2;

                case 8:
                    return 3;

                case 0x10:
                    return 4;

                case 0x20:
                    return 5;

                case 0x40:
                    return 6;

                case 0x80:
                    return 7;

                case 0x100:
                    return 8;

                case 0x200:
                    return 9;

                case 0x400:
                    return 10;

                case 0x800:
                    return 11;

                case 0x1000:
                    return 12;

                case 0x2000:
                    return 13;
            }
            return 1;
        }

        /// <summary>
        /// Removes every listed punctuation character from a mesh name. Letters, digits, spaces,
        /// hyphens, underscores and brackets stay. For example, "Rock.01 [A]" becomes "Rock01 [A]".
        /// </summary>
        private static string CorrectName(string _str)
        {
            string[] removedCharacters = new string[] { "`", "~", "!", "@", "#", "$", "%", "^", "&", "*", "=", "+", "[", "{", "]", "}", @"\", "|", ";", ":",
            "'", "\"", ",", "<", ".", ">", "/", "?" };
            foreach (string character in removedCharacters)
            {
                _str = _str.Replace(character, string.Empty);
            }
            return _str;
        }

        /// <summary>
        /// Treats a texture as readable if a bilinear sample at (0, 0) does not throw. Any
        /// exception counts as unreadable.
        /// </summary>
        private static bool IsTextureReadable(Texture2D _texture)
        {
            bool isReadable = true;
            try
            {
                _texture.GetPixelBilinear(0f, 0f);
            }
            catch
            {
                isReadable = false;
            }
            return isReadable;
        }

        /// <summary>
        /// The result of CanBeMeshesCombined. Only OK means the checks passed.
        /// </summary>
        public enum COMBINE_INFO
        {
            ParentIsNull,
            NoMeshData,
            SomeMeshesAreNull,
            VertexCountLimitExceeded,
            SkinnedMeshesCannotCombine,
            OK
        }

        /// <summary>
        /// Report codes. The entry points return null for Renderer_Is_Not_Valid, Mesh_Is_Null,
        /// Vertex_Count_Limit_21666_Exceeded and Mesh_Is_Not_Readable, and also for
        /// TerrainToMesh_Is_Not_Active in the terrain path. Other codes are only reported.
        /// </summary>
        public enum CONVERTION_INFO
        {
            Ok,
            Renderer_Is_Not_Valid,
            Mesh_Is_Null,
            Vertex_Count_Limit_21666_Exceeded,
            Mesh_Is_Not_Readable,
            Mesh_Has_No_UV,
            Material_Is_Null,
            Difference_Between_Submesh_And_Material_Count,
            Material_Has_No_Variable_Color,
            Material_Has_No_Variable_Texture,
            Mesh_Texture_1_Is_Null,
            Mesh_Texture_1_Is_Not_Readable,
            Mesh_Texture_1_Has_No_Mipmaps,
            Mesh_Texture_2_Is_Null,
            Mesh_Texture_2_Is_Not_Readable,
            Mesh_Texture_2_Has_No_Mipmaps,
            Invalid_Vertex_Color,
            Invalid_Lightmap_Index,
            Mesh_uv2_Has_Problems,
            Invalid_Cubemap,
            Mesh_Has_No_Normals,
            TerrainToMesh_Is_Not_Active,
            Terrain_Is_Not_Valid,
            Terrain_Has_No_Textures,
            Terrain_Splatmap_Is_Null,
            Terrain_Splatmap_Is_Not_Readable,
            Terrain_Splatmap_Has_No_Mipmaps,
            Procedural_Material_Is_Not_Readable,
            Procedural_Material_Has_Unsupported_Format,
            Target_Device_Has_No_Support_Of_RenderTextures,
            Missing_Blur_Shader
        }

        /// <summary>
        /// Receives a label and a progress fraction from 0 to 1.
        /// </summary>
        public delegate void ProgressFunction(string _name, float _value);
    }
}
