/*
 * Replaces a bus's textures with those of a chosen skin. Reload picks the skin folder: the bus's
 * shortName, unless a PlayerPrefs entry overrides it. On the first call, Reload also has each
 * TextureToLoad snapshot its material's current textures. The stock folder restores those
 * snapshots, and any other folder runs LoadTexture for the main, metalness and occlusion maps of
 * each entry. LoadTexture looks in a static cache shared by all instances, then in Resources, then
 * for a file in StreamingAssets. It caches what it finds and hands it to ApplyTexture, or reverts
 * that map with RemoveTexture on failure.
 */
using System;
using System.IO;
using System.Collections.Generic;
using FreeMode;
using FreeMode.Garage;
using UnityEngine;

namespace Game
{
    public class BusTextureLoader : MonoBehaviour
    {
        [SerializeField, BusSelector] int busId;
        [SerializeField] TextureToLoad[] texturesToLoad;
    
        /// <summary>
        /// Shared by every loader. Entries are keyed by file name without the folder, so they hold
        /// for only one skin, which is why Reload clears the list when the skin changes.
        /// </summary>
        private static List<CachedTexture> loadedTextures = new List<CachedTexture>();
        /// <summary>
        /// Folder of the skin any loader loaded last. Reload compares against it to decide whether
        /// the cache is stale.
        /// </summary>
        private static string lastLoadedSkin;
    
        /// <summary>
        /// Set by Reload. LoadTexture builds its paths from it, so LoadTexture must run after
        /// Reload.
        /// </summary>
        private string textureFolderName;
    
        public enum TextureType
        {
            Main,
            Metalness,
            Normal,
            Occlusion
        }
    
        private void Start()
        {
            // The first load snapshots the stock textures before anything replaces them.
            Reload(isFirstLoad: true);
        }
    
        public void LoadTexture(TextureToLoad textureToLoadInfo, TextureType textureType = TextureType.Main)
        {
            // The checks below read meshRenderers[0], so an empty array is rejected here.
            if (textureToLoadInfo.meshRenderers.Length == 0)
            {
                Debug.LogWarning("[BusTextureLoader] MeshRenderers не заданы для одной из текстур!");
                return;
            }
    
            // For example, "body.png" with Metalness becomes "body_metalness.png", which serves as
            // both the cache key and the file name.
            string textureName = GetTextureNameWithSuffix(textureToLoadInfo.textureName, textureType);
            Texture2D texture = GetLoadedTexture(textureName);
            string error = "";
    
            if (!texture)
            {
                // Resources paths take no extension, so "body_metalness.png" in folder F is looked
                // up as "Buses/F/body_metalness".
                Texture2D textureFromResources = Resources.Load<Texture2D>($"Buses/{textureFolderName}/" + textureName.Substring(0, textureName.LastIndexOf('.')));
    
                if (textureFromResources != null)
                {
                    texture = textureFromResources;
    
                    CachedTexture cachedTexture = new CachedTexture();
    
                    cachedTexture.name = textureName;
                    cachedTexture.texture = texture;
    
                    loadedTextures.Add(cachedTexture);
                }
                else
                {
                    // Fallback: read the file from StreamingAssets/Buses/<folder>/<name> and block
                    // until the read finishes.
                    WWW www = new WWW($"file://{Path.Combine(Application.streamingAssetsPath + "/Buses/" + textureFolderName, textureName)}");
                    int loadingTimeout = 0;
    
                    // Busy-waits on the main thread. The limit counts loop passes, not time, and
                    // reaching it only records an error.
                    while (!www.isDone)
                    {
                        loadingTimeout++;
                        if (loadingTimeout > 300000)
                        {
                            error = "Loading timeout";
                            break;
                        }
                    }
    
                    // The timeout message takes precedence over any request error.
                    if (string.IsNullOrEmpty(error))
                        error = www.error;
                    textureFromResources = www.texture;
    
                    // A texture 8 pixels wide or narrower is not accepted, so it is neither cached
                    // nor applied.
                    if (string.IsNullOrEmpty(error) && textureFromResources.width > 8)
                    {
                        texture = textureFromResources;
                        // Compressed at high quality before caching, so every later request for
                        // this name reuses the compressed texture.
                        texture.Compress(true);
    
                        CachedTexture cachedTexture = new CachedTexture();
    
                        cachedTexture.name = textureName;
                        cachedTexture.texture = texture;
    
                        loadedTextures.Add(cachedTexture);
                    }

                }
                
            }
    
            // A materialId past the first renderer's last material is clamped to that last index
            // and stored back in the entry, e.g. 2 materials and materialId 5 gives 1.
            // ApplyTexture checks each renderer again.
            if (textureToLoadInfo.meshRenderers[0] != null && textureToLoadInfo.meshRenderers[0].materials.Length <= textureToLoadInfo.materialId)
            {
                textureToLoadInfo.materialId = Mathf.Clamp(textureToLoadInfo.meshRenderers[0].materials.Length - 1, 0, 10);
            }
            else if (textureToLoadInfo.meshRenderers[0] == null)
            {
                Debug.LogWarning("[BusTextureLoader] MeshRenderer с индексом 0 не задан в одной из текстур. Загрузка прервана.");
                return;
            }
    
    
            // On a failed load, this map goes back to the snapshot taken in SetupDefaultTextures.
            if (!string.IsNullOrEmpty(error) || !texture)
            {
                Debug.LogWarning("[BusTextureLoader] " + error);
                textureToLoadInfo.RemoveTexture(textureType);
                return;
            }
            
            textureToLoadInfo.ApplyTexture(texture, textureType);
        }
        
        private void ApplyMaterialsToSingleRenderer(Renderer renderer, Material[] materials)
        {
            renderer.materials = materials;
        }
    
        private void ApplyMaterialsToRenderers(Renderer[] renderers, Material[] materials)
        {
            for (int i = 0; i < renderers.Length; ++i)
            {
                ApplyMaterialsToSingleRenderer(renderers[i], materials);
            }
        }
    
        private bool IsTextureLoaded(string name)
        {
            return GetLoadedTexture(name) != null;
        }
    
        /// <summary>
        /// Linear search by suffixed file name. The first match wins, and a miss returns null.
        /// </summary>
        private Texture2D GetLoadedTexture(string name)
        {
            for (int i = 0; i < loadedTextures.Count; ++i)
            {
                if (loadedTextures[i].name == name)
                {
                    return loadedTextures[i].texture;
                }
            }
    
            return null;
        }
    
        public void Reload(bool isFirstLoad = false)
        {
            // busId indexes the garage's bus list directly, so it must be in range.
            BusData bus = GarageStorage.GetSingleton().allBuses[busId];
            
            textureFolderName = bus.shortName;
    
            // The saved value is this bus's skin folder name, e.g. key "BusSkin3" for bus 3.
            string key = "BusSkin" + busId;
    
            if (PlayerPrefs.HasKey(key))
                textureFolderName = PlayerPrefs.GetString(key);
    
            // Clears the cache only when an earlier skin was loaded and it differs from this one;
            // nothing is cleared on the very first load.
            if (lastLoadedSkin != textureFolderName && !string.IsNullOrEmpty(lastLoadedSkin))
                loadedTextures.Clear();
    
            lastLoadedSkin = textureFolderName;
            
            if (isFirstLoad)
            {
                // Each entry keeps only its first snapshot, because repeat calls are ignored.
                for (int i = 0; i < texturesToLoad.Length; ++i)
                {
                    texturesToLoad[i].SetupDefaultTextures();
                }
            }
                
            // Stock skin: restore defaults. On the first load the materials already show them, so
            // nothing more is done.
            if (textureFolderName == bus.shortName)
            {
                if (isFirstLoad)
                    return;
                
                // All four map types, normal included, are reset to their snapshots.
                for (int i = 0; i < texturesToLoad.Length; ++i)
                {
                    texturesToLoad[i].RemoveTexture(TextureType.Main);
                    texturesToLoad[i].RemoveTexture(TextureType.Metalness);
                    texturesToLoad[i].RemoveTexture(TextureType.Normal);
                    texturesToLoad[i].RemoveTexture(TextureType.Occlusion);
                }
                
                return;
            }
            
            // For a custom skin only the main, metalness and occlusion maps are loaded; normal
            // maps are not.
            for (int i = 0; i < texturesToLoad.Length; ++i)
            {
                LoadTexture(texturesToLoad[i], TextureType.Main);
                LoadTexture(texturesToLoad[i], TextureType.Metalness);
                LoadTexture(texturesToLoad[i], TextureType.Occlusion);
            }
        }
    
        /// <summary>
        /// Main returns the name unchanged. Other types insert the suffix before the extension
        /// using the first two dot-separated parts, e.g. "body.png" with Occlusion gives
        /// "body_occlusion.png". Such names need at least one dot.
        /// </summary>
        string GetTextureNameWithSuffix(string textureName, TextureType textureType)
        {
            string[] splitedName = textureName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            string suffix = "";
            
            switch (textureType)
            {
                case TextureType.Main:
                    return textureName;
                case TextureType.Metalness:
                    suffix = "_metalness";
                    break;
                case TextureType.Normal:
                    suffix = "_normal";
                    break;
                case TextureType.Occlusion:
                    suffix = "_occlusion";
                    break;
            }

            return splitedName[0] + suffix + "." + splitedName[1];
        }
    
        /// <summary>
        /// Builds a new RGBA32 texture without mipmaps from the input. Red is moved into alpha, red
        /// and blue are zeroed and green is kept, e.g. (200, 120, 50, 255) becomes (0, 120, 0,
        /// 200). The result is compressed before it is returned.
        /// </summary>
        public static Texture2D ConvertTextureToNormal(Texture2D inputTexture)
        {
            Texture2D convertedTexture = new Texture2D(inputTexture.width, inputTexture.height, TextureFormat.RGBA32, false);
            var initialColors = inputTexture.GetPixels32();
    
            for (int i = 0; i < initialColors.Length; ++i)
            {
                Color32 color = initialColors[i];
                color.a = color.r;
                color.r = 0;
                color.b = 0;
                initialColors[i] = color;
            }
    
            convertedTexture.SetPixels32(initialColors);
            convertedTexture.Apply();
            convertedTexture.Compress(true);
    
            return convertedTexture;
        }
    }
    /// <summary>
    /// Cache entry pairing a suffixed file name with its loaded texture.
    /// </summary>
    [Serializable]
    public class CachedTexture
    {
        public string name;
        public Texture2D texture;
    }


    /// <summary>
    /// One material slot, chosen by materialId, on one or more renderers, plus the snapshot of its
    /// stock textures used to undo a skin.
    /// </summary>
    [Serializable]
    public class TextureToLoad
    {
        [Tooltip("Renderer'ы, на которые необходимо загрузить текстуру. Если их несколько, но на всех материал идентичен, забивать их в массив. Если материалы разные, то добавлять ещё один TextureToLoad.")] 
        public Renderer[] meshRenderers;
        [Tooltip("Название текстуры в папке StreamingAssets. С расширением, т.е. полное название. Важно: текстура должна быть png или jpg формата.")] 
        public string textureName;
        [Range(0, 10)] public int materialId;
        
        /// <summary>
        /// Parallel to meshRenderers by index once SetupDefaultTextures runs; empty before that.
        /// </summary>
        private Texture[] defaultTextures = new Texture[0];
        private Texture[] defaultNormalTextures = new Texture[0];
        private Texture[] defaultMetalnessTextures = new Texture[0];
        private Texture[] defaultOcclusionTextures = new Texture[0];
        private const string normalTextureName = "_BumpMap";
        private const string metalnessTextureName = "_MetallicGlossMap";
        private const string occlusionTextureName = "_OcclusionMap";
        
        /// <summary>
        /// Set by SetupDefaultTextures. RemoveTexture does nothing until it is true.
        /// </summary>
        private bool isInitialized = false;

        /// <summary>
        /// Copies the settings but not the snapshot, so the copy starts uninitialized. The renderer
        /// array itself is shared with the template.
        /// </summary>
        public TextureToLoad(TextureToLoad template)
        {
            meshRenderers = template.meshRenderers;
            textureName = template.textureName;
            materialId = template.materialId;
        }

        /// <summary>
        /// Defaults come from each renderer's material at materialId, clamped to its last
        /// material.
        /// </summary>
        public void SetupDefaultTextures()
        {
            // Later calls keep the first snapshot, even if the materials have changed since.
            if (isInitialized)
                return;
            
            defaultTextures = new Texture[meshRenderers.Length];
            defaultNormalTextures = new Texture[meshRenderers.Length];
            defaultMetalnessTextures = new Texture[meshRenderers.Length];
            defaultOcclusionTextures = new Texture[meshRenderers.Length];

            for (int i = 0; i < defaultTextures.Length; ++i)
            {
                // A null renderer leaves null defaults at its index.
                if (meshRenderers[i] != null)
                {
                    Material[] rendererMaterials = meshRenderers[i].materials;
                    Material defaultMaterial = rendererMaterials[Mathf.Clamp(materialId, 0, rendererMaterials.Length - 1)];
                    defaultTextures[i] = defaultMaterial.mainTexture;
                    defaultNormalTextures[i] = defaultMaterial.GetTexture(normalTextureName);
                    defaultMetalnessTextures[i] = defaultMaterial.GetTexture(metalnessTextureName);
                    defaultOcclusionTextures[i] = defaultMaterial.GetTexture(occlusionTextureName);
                }
            }
            
            isInitialized = true;
        }
        
        /// <summary>
        /// Null renderers, and renderers without a material at materialId, are skipped with a
        /// warning. Normal and metalness maps also enable the matching shader keyword, and the
        /// normal map is rebuilt for each renderer through ConvertTextureToNormal.
        /// </summary>
        public void ApplyTexture(Texture2D texture, BusTextureLoader.TextureType textureType)
        {
            for (int i = 0; i < meshRenderers.Length; ++i)
            {
                if (!meshRenderers[i])
                {
                    Debug.LogWarning("[BusTextureLoader - Применение текстуры]. Один из MeshRendererов не задан, будет пропущен.");
                    continue;
                }

                // Edited as a local array and assigned back below, because changing the array that
                // Renderer.materials returns does not change the renderer.
                Material[] localMaterials = meshRenderers[i].materials;

                if (localMaterials.Length <= materialId)
                {
                    Debug.LogWarning("[BusTextureLoader - Применение текстуры] Вы задали некорректный materialId для одной из загружаемых текстур. " +
                        "Вероятно, у одного из мешей нет такого материала, поэтому эта текстура (" + 
                        texture.name + ") на этом меше (в списке номер " + i + ") будет пропущена.");
                    continue;
                }
                
                switch (textureType)
                {
                    case BusTextureLoader.TextureType.Main:
                        localMaterials[materialId].mainTexture = texture;
                        break;
                    case BusTextureLoader.TextureType.Normal:
                        localMaterials[materialId].EnableKeyword("_NORMALMAP");
                        var normalTexture = BusTextureLoader.ConvertTextureToNormal(texture);
                        localMaterials[materialId].SetTexture(normalTextureName, normalTexture);
                        break;
                    case BusTextureLoader.TextureType.Metalness:
                        localMaterials[materialId].EnableKeyword("_METALLICGLOSSMAP");
                        localMaterials[materialId].SetTexture(metalnessTextureName, texture);
                        break;
                    case BusTextureLoader.TextureType.Occlusion:
                        localMaterials[materialId].SetTexture(occlusionTextureName, texture);
                        break;
                }

                meshRenderers[i].materials = localMaterials;
            }
        }

        /// <summary>
        /// Needs SetupDefaultTextures first. Main and occlusion get their snapshot back even when
        /// it is null. Normal and metalness turn their keyword off when no stock map was captured.
        /// </summary>
        public void RemoveTexture(BusTextureLoader.TextureType textureType)
        {
            if (!isInitialized)
            {
                Debug.LogWarning("Default textures is NOT setted up. Please, call SetupDefaultTextures before RemoveTexture.");
                return;
            }
            
            for (int i = 0; i < meshRenderers.Length; ++i)
            {
                if (!meshRenderers[i])
                {
                    Debug.LogWarning("[BusTextureLoader - Сброс на стандартные текстуры]. Один из MeshRendererов не задан, будет пропущен.");
                    continue;
                }

                Material[] localMaterials = meshRenderers[i].materials;

                if (localMaterials.Length <= materialId)
                {
                    Debug.LogWarning("[BusTextureLoader - Сброс на стандартные текстуры]. Вы задали некорректный materialId для одной из загружаемых текстур. " +
                        "Вероятно, у одного из мешей нет такого материала, одна из текстур на этом меше (в списке номер " + i + ") будет пропущена.");
                    continue;
                }
                
                switch (textureType)
                {
                    case BusTextureLoader.TextureType.Main:
                        if (defaultTextures.Length > i)
                            localMaterials[materialId].mainTexture = defaultTextures[i];
                        break;
                    case BusTextureLoader.TextureType.Normal:
                        if (defaultNormalTextures.Length <= i || defaultNormalTextures[i] == null)
                        {
                            localMaterials[materialId].DisableKeyword("_NORMALMAP");
                        }
                        else
                        {
                            localMaterials[materialId].EnableKeyword("_NORMALMAP");
                        }
                        
                        if (defaultNormalTextures.Length > i)
                            localMaterials[materialId].SetTexture(normalTextureName, defaultNormalTextures[i]);
                        break;
                    case BusTextureLoader.TextureType.Metalness:
                        if (defaultMetalnessTextures.Length <= i || defaultMetalnessTextures[i] == null)
                        {
                            localMaterials[materialId].DisableKeyword("_METALLICGLOSSMAP");
                        }
                        else
                        {
                            localMaterials[materialId].EnableKeyword("_METALLICGLOSSMAP");
                        }
                        
                        // With no stock metalness map the current one stays assigned, and only the
                        // keyword is turned off.
                        if (defaultMetalnessTextures.Length > i && defaultMetalnessTextures[i] != null)
                            localMaterials[materialId].SetTexture(metalnessTextureName, defaultMetalnessTextures[i]);
                        break;
                    case BusTextureLoader.TextureType.Occlusion:
                        if (defaultOcclusionTextures.Length > i)
                            localMaterials[materialId].SetTexture(occlusionTextureName, defaultOcclusionTextures[i]);
                        break;
                }

                meshRenderers[i].materials = localMaterials;
            }
        }
    }
}
