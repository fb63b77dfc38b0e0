// Stand-in for the game's RoR2 types (the game is not served by any registry here): plain objects with
// only the members that the plug-in and the skin manager call, and SetBodyPrefabs, MakeAvailable and a
// language made from its own strings, by which the example's host plays the game. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace RoR2
{
    public class SkinDef : ScriptableObject
    {
        public Sprite icon;
        public string nameToken;
        public GameObject rootObject;
        public SkinDef[] baseSkins;
        public UnlockableDef unlockableDef;
        public GameObjectActivation[] gameObjectActivations;
        public CharacterModel.RendererInfo[] rendererInfos;
        public MeshReplacement[] meshReplacements;
        public MinionSkinReplacement[] minionSkinReplacements;
        public ProjectileGhostReplacement[] projectileGhostReplacements;

        /// <summary>What Awake took from the fields: each change, with the path from rootObject to what it changes.</summary>
        private List<Action<GameObject>> bakedChanges;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Awake()
        {
            bakedChanges = new List<Action<GameObject>>();
            foreach (GameObjectActivation activation in gameObjectActivations ?? Array.Empty<GameObjectActivation>())
            {
                int[] path = PathTo(activation.gameObject.transform);
                bool shouldActivate = activation.shouldActivate;
                bakedChanges.Add(model => Find(model, path).gameObject.SetActive(shouldActivate));
            }
            foreach (MeshReplacement replacement in meshReplacements ?? Array.Empty<MeshReplacement>())
            {
                int[] path = PathTo(replacement.renderer.transform);
                Mesh mesh = replacement.mesh;
                bakedChanges.Add(model => Find(model, path).GetComponent<SkinnedMeshRenderer>().sharedMesh = mesh);
            }
            foreach (CharacterModel.RendererInfo rendererInfo in rendererInfos ?? Array.Empty<CharacterModel.RendererInfo>())
            {
                int[] path = PathTo(rendererInfo.renderer.transform);
                Material material = rendererInfo.defaultMaterial;
                bakedChanges.Add(model => Find(model, path).GetComponent<Renderer>().sharedMaterial = material);
            }
        }

        private int[] PathTo(Transform transform) => transform == rootObject.transform ? Array.Empty<int>() : PathTo(transform.parent).Concat(new[] { transform.parent.children.IndexOf(transform) }).ToArray();

        private static Transform Find(GameObject model, int[] path) => path.Aggregate(model.transform, (transform, index) => transform.GetChild(index));

        /// <summary>Bakes the skin first if it never was, then applies it to the model.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Apply(GameObject modelObject)
        {
            if (bakedChanges == null)
                Awake();
            foreach (Action<GameObject> change in bakedChanges)
                change(modelObject);
        }

        public struct GameObjectActivation
        {
            public GameObject gameObject;
            public bool shouldActivate;
        }

        public struct MeshReplacement
        {
            public Renderer renderer;
            public Mesh mesh;
        }

        public struct MinionSkinReplacement { }

        public struct ProjectileGhostReplacement { }
    }

    public class CharacterModel : MonoBehaviour
    {
        public struct RendererInfo
        {
            public Renderer renderer;
            public Material defaultMaterial;
            public UnityEngine.Rendering.ShadowCastingMode defaultShadowCastingMode;
            public bool ignoreOverlays;
        }
    }

    public class UnlockableDef : ScriptableObject { }

    public class ModelLocator : MonoBehaviour
    {
        public Transform modelTransform;
    }

    public class ModelSkinController : MonoBehaviour
    {
        public SkinDef[] skins = Array.Empty<SkinDef>();
    }

    public enum BodyIndex { None = -1 }

    public class ResourceAvailability
    {
        private event Action onAvailable;

        private bool available;

        /// <summary>Runs the callback at once when already available, else when it becomes so.</summary>
        public void CallWhenAvailable(Action callback)
        {
            if (available)
                callback();
            else
                onAvailable += callback;
        }

        public void MakeAvailable()
        {
            available = true;
            Action callbacks = onAvailable;
            onAvailable = null;
            callbacks?.Invoke();
        }
    }

    public static class BodyCatalog
    {
        private static GameObject[] bodyPrefabs = Array.Empty<GameObject>();

        public static readonly ResourceAvailability availability = new ResourceAvailability();
        public static SkinDef[][] skins = Array.Empty<SkinDef[]>();

        /// <summary>Registers the bodies, and the skins of each body's model, as the game's catalog does.</summary>
        public static void SetBodyPrefabs(GameObject[] newBodyPrefabs)
        {
            bodyPrefabs = newBodyPrefabs;
            skins = bodyPrefabs.Select(body => body.GetComponent<ModelLocator>()?.modelTransform?.GetComponent<ModelSkinController>()?.skins ?? Array.Empty<SkinDef>()).ToArray();
        }

        public static GameObject FindBodyPrefab(string bodyName) => bodyPrefabs.FirstOrDefault(body => body.name == bodyName);

        public static BodyIndex FindBodyIndex(GameObject bodyPrefab) => (BodyIndex)Array.IndexOf(bodyPrefabs, bodyPrefab);
    }

    public class Language
    {
        private readonly Dictionary<string, string> ownStrings;
        private readonly Dictionary<string, string> stringsByToken = new Dictionary<string, string>();

        public Language(Dictionary<string, string> ownStrings) => this.ownStrings = ownStrings;

        /// <summary>Reloads the language's own strings; tokens set before are dropped.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadStrings()
        {
            stringsByToken.Clear();
            foreach (KeyValuePair<string, string> pair in ownStrings)
                stringsByToken[pair.Key] = pair.Value;
        }

        public void SetStringByToken(string token, string localizedString) => stringsByToken[token] = localizedString;

        /// <summary>
        /// In this stub, a missing token returns the token itself. The game's Language first tries
        /// its fallback language and only then returns the token.
        /// </summary>
        public string GetLocalizedStringByToken(string token) => stringsByToken.TryGetValue(token, out string localized) ? localized : token;
    }
}
