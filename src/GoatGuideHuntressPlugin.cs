/*
 * Adds three alternate skins to the game's Huntress body and attaches extra physics-driven parts
 * to each of them through the dynamic-skin library. Start sets the singleton, lets the nested
 * extension hook SkinDef.Apply, loads the embedded asset bundle and queues skin creation for when
 * BodyCatalog becomes available. It then hooks Language.LoadStrings to add three display names,
 * moves six bundle materials onto the game's HGStandard shader, and has the extension build and
 * register its Modification objects. Once the catalog is ready, BodyCatalogInit subscribes the
 * extension to three skin-added events and builds each SkinDef while SkinDef.Awake is hooked to do
 * nothing. Each finished skin is appended to the body's ModelSkinController and its catalog entry,
 * and the event passes it to the manager.
 */
using RuneFoxMods.DynamicSkins;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AddressableAssets;
using RoR2;
using BepInEx;
using MonoMod.RuntimeDetour;
using MonoMod.RuntimeDetour.HookGen;

namespace GoatGuideHuntress
{
    /// <summary>
    /// BepInEx loads this class as a plugin under this id, display name and version string, and
    /// Unity then drives it as a MonoBehaviour, calling Start once on the component.
    /// </summary>
    [BepInPlugin("com.PelroZo.GoatGuideHuntress", "Goat Guide Huntress", "1.1.0")]
    public class GoatGuideHuntressPlugin : BaseUnityPlugin
    {
        #region Components

        /// <summary>
        /// Assigned as the first step of Start and read afterwards by the logger shortcut, the
        /// extension's BeforeStart and the event raisers, which pass it as the event sender; before
        /// Start it is null.
        /// </summary>
        internal static GoatGuideHuntressPlugin Instance { get; private set; } = null;
        /// <summary>
        /// The null-conditional access gives null rather than throwing while Instance is unset; the
        /// warning calls in the skin builders dereference it, so they depend on Start having run
        /// first.
        /// </summary>
        internal static BepInEx.Logging.ManualLogSource InstanceLogger => Instance?.Logger;

        /// <summary>
        /// One multicast delegate per lifecycle phase. Each phase method below adds the extension's
        /// matching handler and then invokes the delegate, so any handler added earlier would run
        /// in the same call, ahead of the extension's.
        /// </summary>
        private static VoidDelegate BeforeStartDelegate;
        private static VoidDelegate AfterStartDelegate;
        private static VoidDelegate BeforeBodyCatalogDelegate;
        private static VoidDelegate AfterBodyCatalogDelegate;

        /// <summary>
        /// Loaded once in Start from a resource embedded in this assembly. ReplaceShaders, every
        /// Modification constructor and all three skin builders read assets from it, so it has to
        /// be loaded before any of them run.
        /// </summary>
        private static AssetBundle assetBundle;

        /// <summary>
        /// Single shared instances used by both the outer class and the nested extension: the
        /// extension registers modifications and finished skins with the manager, and the manager's
        /// SkinDefApply becomes the replacement for SkinDef.Apply.
        /// </summary>
        private static DynamicSkinExtension _DynamicSkinExtension = new DynamicSkinExtension();
        private static DynamicSkinManager _DynamicSkinManager = new DynamicSkinManager();
        /// <summary>
        /// Receives each material after its shader is swapped, one entry per path passed in, so it
        /// holds six entries after ReplaceShaders.
        /// </summary>
        private static readonly List<Material> materialsWithRoRShader = new List<Material>();

        #endregion Components

        #region MonoBehaviours Methods

        /// <summary>
        /// Step order matters: Instance must be set before BeforeStart, because the extension reads
        /// Instance.Logger there, and the bundle must be loaded before ReplaceShaders and
        /// AfterStart, which both load assets from it.
        /// </summary>
        void Start()
        {
            // Set up static variables
            Instance = this;
            // Runs the extension's BeforeStart, which hands this plugin's logger to the manager
            // and installs the SkinDef.Apply hook; this needs the Instance assignment just above.
            BeforeStart();

            // Load assetbundle
            using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GoatGuideHuntress.pelrozogoatguidehuntress"))
            {
                // The bundle comes from a manifest resource of the executing assembly, so it ships
                // inside the plugin DLL; the resource name must match the embedded file's logical
                // name exactly.
                assetBundle = AssetBundle.LoadFromStream(assetStream);
            }

            // Set up delegate to load skins after BodyCatalog init
            RoR2.BodyCatalog.availability.CallWhenAvailable(BodyCatalogInit);

            // Load custom language tokens
            HookEndpointManager.Add(typeof(Language).GetMethod("LoadStrings"), new Action<Action<Language>, Language>(LanguageLoadStrings));

            // Replace materials' shader
            ReplaceShaders();

            // Runs last because the extension builds its Modification objects from assetBundle at
            // this point, and registers them with the manager after the Apply hook is already in
            // place.
            AfterStart();
        }

        #endregion MonoBehaviours Methods

        #region Skin Extension Methods

        /// <summary>
        /// Each call first appends the extension's handler and then invokes the whole delegate.
        /// Start calls this once, so the handler runs exactly once.
        /// </summary>
        private void BeforeStart()
        {
            BeforeStartDelegate += _DynamicSkinExtension.BeforeStart;
            // Right after the += the delegate cannot be null, so the null-conditional only matters
            // if the append were removed.
            BeforeStartDelegate?.Invoke();
        }

        /// <summary>
        /// Same append-then-invoke pattern for the last phase of Start; the extension's handler
        /// builds, configures and registers every Modification.
        /// </summary>
        private void AfterStart()
        {
            AfterStartDelegate += _DynamicSkinExtension.AfterStart;
            AfterStartDelegate?.Invoke();
        }

        /// <summary>
        /// Called as the first step of BodyCatalogInit. The extension subscribes onSkinAdded to the
        /// three skin-added events here, and the builders raise those events directly, so these
        /// subscriptions must exist before any builder runs.
        /// </summary>
        private static void BeforeBodyCatalogInit()
        {
            BeforeBodyCatalogDelegate += _DynamicSkinExtension.BeforeBodyCatalogInit;
            BeforeBodyCatalogDelegate?.Invoke();
        }

        /// <summary>
        /// Called as the final step of BodyCatalogInit, after the Awake hook has been removed. The
        /// extension's handler for this phase has an empty body.
        /// </summary>
        private static void AfterBodyCatalogInit()
        {
            AfterBodyCatalogDelegate += _DynamicSkinExtension.AfterBodyCatalogInit;
            AfterBodyCatalogDelegate?.Invoke();
        }

        #endregion Skin Extension Methods

        #region Shader Replacement Methods

        /// <summary>
        /// All six materials that receive the HGStandard shader are the ones the skins' renderer
        /// infos load later: a body material and a bow material for each of the three skins.
        /// </summary>
        private static void ReplaceShaders()
        {
            LoadMaterialsWithReplacedShader("RoR2/Base/Shaders/HGStandard.shader", new string[] { @"Assets/TexMat/GGSlipMat.mat", @"Assets/TexMat/GGBow.mat", @"Assets/TexMat/GGTankMat.mat", @"Assets/TexMat/GGBowAlt.mat", @"Assets/TexMat/GGHatMat.mat", @"Assets/TexMat/GGBowAlt2.mat" });
        }

        /// <summary>
        /// Loads one shader through Addressables and assigns it to every listed bundle material,
        /// modifying each material asset in place and recording it in materialsWithRoRShader.
        /// </summary>
        private static void LoadMaterialsWithReplacedShader(string shaderPath, params string[] materialPaths)
        {
            // WaitForCompletion blocks until the Addressables load finishes, so the loop below
            // always receives the loaded Shader object rather than a pending handle.
            Shader shader = Addressables.LoadAssetAsync<Shader>(shaderPath).WaitForCompletion();

            foreach (string materialPath in materialPaths)
            {
                // AssetBundle.LoadAsset returns null for a path that is not in the bundle; the
                // shader assignment on the next line would then throw, ending the loop and
                // propagating out of Start.
                Material material = assetBundle.LoadAsset<Material>(materialPath);
                material.shader = shader;
                // Entries are appended in the order of materialPaths, so the list mirrors the
                // array passed in by ReplaceShaders.
                materialsWithRoRShader.Add(material);
            }
        }

        #endregion Shader Replacement Methods

        #region Language Token Methods

        /// <summary>
        /// Replacement body for Language.LoadStrings, installed with HookEndpointManager in Start.
        /// It calls the original first so the language's normal strings are loaded, and then adds
        /// three tokens on the same Language object.
        /// </summary>
        private static void LanguageLoadStrings(Action<Language> orig, Language self)
        {
            // Skipping this call would leave the language without any of its own strings, because
            // the hook fully replaces the original method.
            orig(self); // Call original method

            // Add custom language tokens
            self.SetStringByToken("PELROZO_SKIN_GGHSKINDEF_NAME", "Goat Guide");
            // Each token here matches a nameToken set in one of the skin builders and the key
            // passed to the Modification constructors and AddModification calls, so all three
            // places must change together.
            self.SetStringByToken("PELROZO_SKIN_GGHSKINDEFTANK_NAME", "Casual");
            self.SetStringByToken("PELROZO_SKIN_GGHSKINDEFHAT_NAME", "Cultish");
        }

        #endregion Language Token Methods

        #region Skin Addition Methods

        private static void Nothing(Action<SkinDef> orig, SkinDef self) { }

        /// <summary>
        /// Registered in Start through BodyCatalog.availability.CallWhenAvailable, because
        /// FindBodyPrefab, FindBodyIndex and BodyCatalog.skins all depend on the catalog being
        /// ready. Order: subscribe the handlers, hook Awake, build the three skins, unhook Awake,
        /// then run the after-phase.
        /// </summary>
        private static void BodyCatalogInit()
        {
            // Must come before the builders, because it subscribes the handlers that each
            // builder's event raiser invokes.
            BeforeBodyCatalogInit();

            // Prevent skin initialization
            MethodInfo SkinDefAwake = typeof(SkinDef).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic);
            // ScriptableObject.CreateInstance calls Awake on the new object, so while this hook is
            // installed the CreateInstance call in each builder reaches Nothing instead of the
            // game's Awake.
            HookEndpointManager.Add(SkinDefAwake, new Action<Action<SkinDef>, SkinDef>(Nothing));

            // Add actual skins
            AddHuntressBodyGGHSkinDefSkin();
            // Each builder catches its own exceptions, so a failure in one is logged and the next
            // builder and the hook removal below still run.
            AddHuntressBodyGGHSkinDefTankSkin();
            // The builders run in this order, so the ModelSkinController array grows by one for
            // every skin that succeeds; with all three succeeding and n original skins, the array
            // ends at length n + 3.
            AddHuntressBodyGGHSkinDefHatSkin();

            // Restore original skin initialization
            HookEndpointManager.Remove(SkinDefAwake, new Action<Action<SkinDef>, SkinDef>(Nothing));

            // Runs after the Awake hook is removed, so no code in this phase is affected by the
            // no-op Awake.
            AfterBodyCatalogInit();
        }

        #region HuntressBodyGGHSkinDefSkin

        /// <summary>
        /// Parameterless signature shared by the four phase delegates declared at the top of the
        /// class.
        /// </summary>
        public delegate void VoidDelegate();
        /// <summary>
        /// Payload for the three skin-added events: the finished SkinDef and the body prefab it was
        /// attached to.
        /// </summary>
        public class SkinAddedArgs : EventArgs
        {
            public SkinDef skinDef { get; }
            public GameObject bodyPrefab { get; }

            /// <summary>
            /// Both properties are get-only, so the args object cannot be changed after it is
            /// constructed here.
            /// </summary>
            public SkinAddedArgs(SkinDef newSkinDef, GameObject newGameObject)
            {
                skinDef = newSkinDef;
                bodyPrefab = newGameObject;
            }
        }
        /// <summary>
        /// Raised only at the end of a successful AddHuntressBodyGGHSkinDefSkin; onSkinAdded is its
        /// sole subscriber in this file.
        /// </summary>
        private static event EventHandler<SkinAddedArgs> HuntressBodyGGHSkinDefSkinAddedEvent;

        /// <summary>
        /// Passes Instance as the sender and invokes the event directly. If nothing has subscribed,
        /// the call throws NullReferenceException, which the builder's general catch logs even
        /// though the skin has already been appended by then.
        /// </summary>
        private static void HuntressBodyGGHSkinDefSkinAdded(SkinDef skinDef, GameObject bodyPrefab) => HuntressBodyGGHSkinDefSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));

        /// <summary>
        /// Builds the GGHSkinDef skin for HuntressBody: find the prefab, its ModelLocator and the
        /// ModelSkinController on the model, gather renderers, create and fill a SkinDef, append it
        /// to the controller and the catalog, then raise the event. Each missing component logs a
        /// warning and returns without adding anything.
        /// </summary>
        private static void AddHuntressBodyGGHSkinDefSkin()
        {
            string bodyName = "HuntressBody";
            string skinDefName = "GGHSkinDef";
            try
            {
                // Get body, modelLocator, and modelSkinController
                GameObject bodyPrefab = BodyCatalog.FindBodyPrefab(bodyName);
                // The Unity bool operator is false for both a null reference and a destroyed
                // object, so either case takes this return.
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin because \"{bodyName}\" doesn't exist");
                    return;
                }

                ModelLocator modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                // Without a ModelLocator there is no model transform to skin, so the method stops
                // before creating any SkinDef.
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                // If modelTransform is null, reading gameObject throws; that exception lands in
                // the general catch below rather than in one of these warning branches.
                GameObject modelBase = modelLocator.modelTransform.gameObject;
                // The ternary keeps GetComponent from being called on a missing model object; a
                // null controller then falls into the warning branch below.
                ModelSkinController modelSkinController = modelBase ? modelBase.GetComponent<ModelSkinController>() : null;
                if (!modelSkinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }

                // Get renderers
                Renderer[] renderers = modelBase.GetComponentsInChildren<Renderer>(true);

                // Create the skin
                SkinDef skin = ScriptableObject.CreateInstance<SkinDef>();

                // Every field assignment that could throw goes through TryCatchThrow with a label,
                // so a failure is rethrown as FieldException and logged by the first catch
                // together with that label, for example "Icon" when the sprite load throws.
                TryCatchThrow("Icon", () => skin.icon = assetBundle.LoadAsset<Sprite>(@"Assets\SkinMods\GoatGuideHuntress\Icons\GGHSkinDefIcon.png"));
                // name is the Unity object name; the display name comes from nameToken, which
                // LanguageLoadStrings maps to "Goat Guide".
                skin.name = skinDefName;
                skin.nameToken = "PELROZO_SKIN_GGHSKINDEF_NAME";
                // rootObject is the model object whose child renderers are indexed below, so the
                // skin and the renderer array refer to the same hierarchy.
                skin.rootObject = modelBase;

                // Empty arrays, not null, so code that loops over these fields sees zero entries.
                TryCatchThrow("Base Skins", () => skin.baseSkins = Array.Empty<SkinDef>());
                // Leaving unlockableDef null gives the skin no unlockable attached to it.
                TryCatchThrow("Unlockable Name", () => skin.unlockableDef = null);
                // Hides the objects of renderers 11 and 0 when the skin is applied. The indices
                // come from GetComponentsInChildren(true), which includes inactive children in
                // hierarchy order, so they depend on the prefab's layout; with fewer than 12
                // renderers the access throws, and it is reported under this label.
                TryCatchThrow("Game Object Activations", () => skin.gameObjectActivations = new SkinDef.GameObjectActivation[]
                {
                    new SkinDef.GameObjectActivation
                    {
                        // The same pair of indices, 11 and 0, is hidden by all three skins, so a
                        // change to which objects are hidden has to be made in each builder.
                        gameObject = renderers[11].gameObject,
                        shouldActivate = false,
                    },
                    new SkinDef.GameObjectActivation
                    {
                        gameObject = renderers[0].gameObject,
                        shouldActivate = false,
                    },
                });
                // Renderer 10 gets the body material and casts shadows; renderer 1 gets the bow
                // material with shadows off. Both materials are among the six whose shader
                // ReplaceShaders swapped.
                TryCatchThrow("Renderer Infos", () => skin.rendererInfos = new CharacterModel.RendererInfo[]
                {
                    new CharacterModel.RendererInfo
                    {
                        // Material paths use forward slashes, matching the strings in
                        // ReplaceShaders, so the same bundle assets are named in both places.
                        defaultMaterial = assetBundle.LoadAsset<Material>(@"Assets/TexMat/GGSlipMat.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                        ignoreOverlays = false,
                        renderer = renderers[10],
                    },
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = assetBundle.LoadAsset<Material>(@"Assets/TexMat/GGBow.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off,
                        ignoreOverlays = false,
                        renderer = renderers[1],
                    },
                });
                // The mesh replacements target the same renderers, 10 and 1, as the renderer infos
                // above, so each of those two renderers receives both a new mesh and a new
                // material.
                TryCatchThrow("Mesh Replacements", () => skin.meshReplacements = new SkinDef.MeshReplacement[]
                {
                    new SkinDef.MeshReplacement
                    {
                        // Mesh and icon paths use backslashes, unlike the material paths; each
                        // string has to match the asset name stored in the bundle.
                        mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\GoatGuideHuntress\Meshes\DynBodySlip.mesh"),
                        renderer = renderers[10],
                    },
                    new SkinDef.MeshReplacement
                    {
                        mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\GoatGuideHuntress\Meshes\DynGGBow.mesh"),
                        renderer = renderers[1],
                    },
                });
                // Minion and projectile-ghost replacements are empty arrays, so this skin changes
                // nothing outside the body model.
                TryCatchThrow("Minion Skin Replacements", () => skin.minionSkinReplacements = Array.Empty<SkinDef.MinionSkinReplacement>());
                TryCatchThrow("Projectile Ghost Replacements", () => skin.projectileGhostReplacements = Array.Empty<SkinDef.ProjectileGhostReplacement>());

                // Add the skin to the ModelSkinController
                Array.Resize(ref modelSkinController.skins, modelSkinController.skins.Length + 1);
                // Array.Resize allocates a new array and copies the old entries, so the new skin
                // goes into the last slot of that new array; for example, 2 existing skins give a
                // length of 3 with the new skin at index 2. Since the controller now holds a
                // different array, the catalog entry is reassigned to it on the next statement.
                modelSkinController.skins[modelSkinController.skins.Length - 1] = skin;

                // Add the skin to the BodyCatalog
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = modelSkinController.skins;

                // Raised only after the skin is attached to both the controller and the catalog,
                // so the manager is handed skins that are already usable.
                HuntressBodyGGHSkinDefSkinAdded(skin, bodyPrefab);
            }
            catch (FieldException ex)
            {
                // This catch receives failures from TryCatchThrow; its Message is the label of the
                // field that failed.
                InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\"");
                InstanceLogger.LogWarning($"Field causing issue: "+ex.Message);
                // The inner exception is the original error thrown inside the labelled assignment,
                // logged as an error with its stack trace.
                InstanceLogger.LogError(ex.InnerException);
            }
            catch (Exception ex)
            {
                // Handles everything not wrapped by TryCatchThrow, such as a null modelTransform,
                // a failed resize or a throw from the event raiser.
                InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\"");
                InstanceLogger.LogError(ex);
            }
        }
        #endregion HuntressBodyGGHSkinDefSkin

        #region HuntressBodyGGHSkinDefTankSkin

        private static event EventHandler<SkinAddedArgs> HuntressBodyGGHSkinDefTankSkinAddedEvent;

        /// <summary>
        /// Same raiser pattern as the first skin: Instance as sender, invoked directly, and a throw
        /// here is caught by the Tank builder.
        /// </summary>
        private static void HuntressBodyGGHSkinDefTankSkinAdded(SkinDef skinDef, GameObject bodyPrefab) => HuntressBodyGGHSkinDefTankSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));

        /// <summary>
        /// Same sequence as AddHuntressBodyGGHSkinDefSkin, for GGHSkinDefTank. Only the icon, the
        /// name token, the two materials and the two meshes differ; the renderer indices and shadow
        /// settings are the same. It runs second, so the controller array it resizes already
        /// contains the first skin if that one succeeded.
        /// </summary>
        private static void AddHuntressBodyGGHSkinDefTankSkin()
        {
            string bodyName = "HuntressBody";
            string skinDefName = "GGHSkinDefTank";
            try
            {
                // Get body, modelLocator, and modelSkinController
                GameObject bodyPrefab = BodyCatalog.FindBodyPrefab(bodyName);
                // Looks up the same body prefab again rather than sharing the first builder's
                // result, so this skin can still be added even if the first builder failed after
                // its lookups.
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin because \"{bodyName}\" doesn't exist");
                    return;
                }

                ModelLocator modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                GameObject modelBase = modelLocator.modelTransform.gameObject;
                ModelSkinController modelSkinController = modelBase ? modelBase.GetComponent<ModelSkinController>() : null;
                if (!modelSkinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }

                // Get renderers
                Renderer[] renderers = modelBase.GetComponentsInChildren<Renderer>(true);

                // Create the skin
                SkinDef skin = ScriptableObject.CreateInstance<SkinDef>();

                // The icon load is labelled "Icon" exactly as in the other builders, so a logged
                // FieldException label alone does not say which skin failed; the warning line
                // before it names the skin.
                TryCatchThrow("Icon", () => skin.icon = assetBundle.LoadAsset<Sprite>(@"Assets\SkinMods\GoatGuideHuntress\Icons\GGHSkinDefTankIcon.png"));
                skin.name = skinDefName;
                // Maps to "Casual" through LanguageLoadStrings, and is the same key the Tank
                // modifications are registered under.
                skin.nameToken = "PELROZO_SKIN_GGHSKINDEFTANK_NAME";
                skin.rootObject = modelBase;

                TryCatchThrow("Base Skins", () => skin.baseSkins = Array.Empty<SkinDef>());
                TryCatchThrow("Unlockable Name", () => skin.unlockableDef = null);
                TryCatchThrow("Game Object Activations", () => skin.gameObjectActivations = new SkinDef.GameObjectActivation[]
                {
                    new SkinDef.GameObjectActivation
                    {
                        // Hides the same two objects, renderers 11 and 0, as the first skin, so
                        // both skins rely on the same hierarchy order.
                        gameObject = renderers[11].gameObject,
                        shouldActivate = false,
                    },
                    new SkinDef.GameObjectActivation
                    {
                        gameObject = renderers[0].gameObject,
                        shouldActivate = false,
                    },
                });
                // The Tank body material goes on renderer 10 and the first alternate bow material
                // on renderer 1, with the same shadow settings as the first skin.
                TryCatchThrow("Renderer Infos", () => skin.rendererInfos = new CharacterModel.RendererInfo[]
                {
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = assetBundle.LoadAsset<Material>(@"Assets/TexMat/GGTankMat.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                        ignoreOverlays = false,
                        renderer = renderers[10],
                    },
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = assetBundle.LoadAsset<Material>(@"Assets/TexMat/GGBowAlt.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off,
                        ignoreOverlays = false,
                        renderer = renderers[1],
                    },
                });
                // The Tank-specific body and bow meshes replace the meshes on renderers 10 and 1,
                // the same pair that receives the materials above.
                TryCatchThrow("Mesh Replacements", () => skin.meshReplacements = new SkinDef.MeshReplacement[]
                {
                    new SkinDef.MeshReplacement
                    {
                        mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\GoatGuideHuntress\Meshes\DynBodyTank.mesh"),
                        renderer = renderers[10],
                    },
                    new SkinDef.MeshReplacement
                    {
                        mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\GoatGuideHuntress\Meshes\DynGGBowTank.mesh"),
                        renderer = renderers[1],
                    },
                });
                TryCatchThrow("Minion Skin Replacements", () => skin.minionSkinReplacements = Array.Empty<SkinDef.MinionSkinReplacement>());
                TryCatchThrow("Projectile Ghost Replacements", () => skin.projectileGhostReplacements = Array.Empty<SkinDef.ProjectileGhostReplacement>());

                // Add the skin to the ModelSkinController
                Array.Resize(ref modelSkinController.skins, modelSkinController.skins.Length + 1);
                // At this point the array includes the original skins, the first added skin if it
                // succeeded, and this one; for example, 3 entries become 4 with this skin at index
                // 3.
                modelSkinController.skins[modelSkinController.skins.Length - 1] = skin;

                // Add the skin to the BodyCatalog
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = modelSkinController.skins;

                // Triggers onSkinAdded, which gives this skin to the dynamic-skin manager.
                HuntressBodyGGHSkinDefTankSkinAdded(skin, bodyPrefab);
            }
            catch (FieldException ex)
            {
                // Logs which skin failed, then the field label, then the original inner exception.
                InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\"");
                InstanceLogger.LogWarning($"Field causing issue: "+ex.Message);
                InstanceLogger.LogError(ex.InnerException);
            }
            catch (Exception ex)
            {
                // Catch-all for errors outside labelled field assignments; the skin may or may not
                // have been appended depending on where the exception was thrown.
                InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\"");
                InstanceLogger.LogError(ex);
            }
        }
        #endregion HuntressBodyGGHSkinDefTankSkin

        #region HuntressBodyGGHSkinDefHatSkin

        private static event EventHandler<SkinAddedArgs> HuntressBodyGGHSkinDefHatSkinAddedEvent;

        /// <summary>
        /// Raiser for the Hat skin, with the same direct invocation and Instance as sender as the
        /// other two.
        /// </summary>
        private static void HuntressBodyGGHSkinDefHatSkinAdded(SkinDef skinDef, GameObject bodyPrefab) => HuntressBodyGGHSkinDefHatSkinAddedEvent(Instance, new SkinAddedArgs(skinDef, bodyPrefab));

        /// <summary>
        /// Third builder, for GGHSkinDefHat, with the same structure as the other two; it differs
        /// in icon, name token, materials and meshes. Because it runs last, the controller and
        /// catalog entries end with all successfully added skins in builder order.
        /// </summary>
        private static void AddHuntressBodyGGHSkinDefHatSkin()
        {
            string bodyName = "HuntressBody";
            string skinDefName = "GGHSkinDefHat";
            try
            {
                // Get body, modelLocator, and modelSkinController
                GameObject bodyPrefab = BodyCatalog.FindBodyPrefab(bodyName);
                // Each builder repeats this lookup on its own, so a missing body produces one
                // warning per skin, three in total.
                if (!bodyPrefab)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin because \"{bodyName}\" doesn't exist");
                    return;
                }

                ModelLocator modelLocator = bodyPrefab.GetComponent<ModelLocator>();
                if (!modelLocator)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\" because it doesn't have \"ModelLocator\" component");
                    return;
                }

                GameObject modelBase = modelLocator.modelTransform.gameObject;
                ModelSkinController modelSkinController = modelBase ? modelBase.GetComponent<ModelSkinController>() : null;
                if (!modelSkinController)
                {
                    InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\" because it doesn't have \"ModelSkinController\" component");
                    return;
                }

                // Get renderers
                Renderer[] renderers = modelBase.GetComponentsInChildren<Renderer>(true);

                // Create the skin
                SkinDef skin = ScriptableObject.CreateInstance<SkinDef>();

                // Loads the Hat skin's own icon sprite from the bundle, labelled "Icon" like the
                // other builders.
                TryCatchThrow("Icon", () => skin.icon = assetBundle.LoadAsset<Sprite>(@"Assets\SkinMods\GoatGuideHuntress\Icons\GGHSkinDefHatIcon.png"));
                skin.name = skinDefName;
                // Maps to "Cultish", and is also the key under which the twelve Hat modifications,
                // including the hat prefab, are registered.
                skin.nameToken = "PELROZO_SKIN_GGHSKINDEFHAT_NAME";
                skin.rootObject = modelBase;

                TryCatchThrow("Base Skins", () => skin.baseSkins = Array.Empty<SkinDef>());
                TryCatchThrow("Unlockable Name", () => skin.unlockableDef = null);
                TryCatchThrow("Game Object Activations", () => skin.gameObjectActivations = new SkinDef.GameObjectActivation[]
                {
                    new SkinDef.GameObjectActivation
                    {
                        // Hides the same objects as the other two skins: renderers 11 and 0.
                        gameObject = renderers[11].gameObject,
                        shouldActivate = false,
                    },
                    new SkinDef.GameObjectActivation
                    {
                        gameObject = renderers[0].gameObject,
                        shouldActivate = false,
                    },
                });
                // Hat body material on renderer 10 with shadows, second alternate bow material on
                // renderer 1 without; both are reshaded by ReplaceShaders.
                TryCatchThrow("Renderer Infos", () => skin.rendererInfos = new CharacterModel.RendererInfo[]
                {
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = assetBundle.LoadAsset<Material>(@"Assets/TexMat/GGHatMat.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On,
                        ignoreOverlays = false,
                        renderer = renderers[10],
                    },
                    new CharacterModel.RendererInfo
                    {
                        defaultMaterial = assetBundle.LoadAsset<Material>(@"Assets/TexMat/GGBowAlt2.mat"),
                        defaultShadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off,
                        ignoreOverlays = false,
                        renderer = renderers[1],
                    },
                });
                // The Hat-specific meshes go on the same renderers as its materials, keeping each
                // material paired with the mesh for that skin.
                TryCatchThrow("Mesh Replacements", () => skin.meshReplacements = new SkinDef.MeshReplacement[]
                {
                    new SkinDef.MeshReplacement
                    {
                        mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\GoatGuideHuntress\Meshes\DynBodyHat.mesh"),
                        renderer = renderers[10],
                    },
                    new SkinDef.MeshReplacement
                    {
                        mesh = assetBundle.LoadAsset<Mesh>(@"Assets\SkinMods\GoatGuideHuntress\Meshes\DynGGBowHat.mesh"),
                        renderer = renderers[1],
                    },
                });
                TryCatchThrow("Minion Skin Replacements", () => skin.minionSkinReplacements = Array.Empty<SkinDef.MinionSkinReplacement>());
                TryCatchThrow("Projectile Ghost Replacements", () => skin.projectileGhostReplacements = Array.Empty<SkinDef.ProjectileGhostReplacement>());

                // Add the skin to the ModelSkinController
                Array.Resize(ref modelSkinController.skins, modelSkinController.skins.Length + 1);
                // After all three builders succeed, the last three slots of the controller array
                // hold the Goat Guide, Casual and Cultish skins, in that order.
                modelSkinController.skins[modelSkinController.skins.Length - 1] = skin;

                // Add the skin to the BodyCatalog
                BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(bodyPrefab)] = modelSkinController.skins;

                // Triggers onSkinAdded for the Hat skin, the last of the three registrations with
                // the manager.
                HuntressBodyGGHSkinDefHatSkinAdded(skin, bodyPrefab);
            }
            catch (FieldException ex)
            {
                // Same reporting as the other builders: skin and body name, field label, then the
                // inner exception.
                InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\"");
                InstanceLogger.LogWarning($"Field causing issue: "+ex.Message);
                InstanceLogger.LogError(ex.InnerException);
            }
            catch (Exception ex)
            {
                // Logs the full exception for any failure not covered by a field label.
                InstanceLogger.LogWarning($"Failed to add \"{skinDefName}\" skin to \"{bodyName}\"");
                InstanceLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Marks an exception as coming from a labelled SkinDef field assignment, so the builders
        /// can log the label apart from the underlying error.
        /// </summary>
        private class FieldException : Exception
        {
            /// <summary>
            /// Keeps the original exception as InnerException, which the builders log as the error.
            /// </summary>
            public FieldException(string message, Exception innerException) : base(message, innerException) { }
        }
        /// <summary>
        /// Runs one assignment and rethrows any exception as FieldException carrying the given
        /// label. A null action is skipped by the null-conditional invoke, so it neither throws nor
        /// assigns anything.
        /// </summary>
        private static void TryCatchThrow(string message, Action action)
        {
            try { action?.Invoke(); }
            catch (Exception ex) { throw new FieldException(message, ex); }
        }

        #endregion HuntressBodyGGHSkinDefHatSkin

        #endregion Skin Addition Methods

        /// <summary>
        /// Holds every attachment definition for the three skins and connects the plugin's
        /// lifecycle phases to the shared DynamicSkinManager: it hooks SkinDef.Apply at start,
        /// builds and registers the modifications after start, and forwards each finished skin to
        /// the manager.
        /// </summary>
        public class DynamicSkinExtension
        {
            #region Modifications

            /// <summary>
            /// Thirty-four modification fields: eleven each for the Goat Guide and Tank skins, and
            /// twelve for the Hat skin, which has an extra hat part. They stay null until
            /// InitializeModifications runs.
            /// </summary>
            private Modification GGHSkinDefDressBackLModification;
            private Modification GGHSkinDefDressBackRModification;
            private Modification GGHSkinDefTailBaseModification;
            private Modification GGHSkinDefDressFrontLModification;
            private Modification GGHSkinDefDressFrontRModification;
            private Modification GGHSkinDefCandleModification;
            private Modification GGHSkinDefEarLowerRModification;
            private Modification GGHSkinDefEarUpperRModification;
            private Modification GGHSkinDefEarLowerLModification;
            private Modification GGHSkinDefEarUpperLModification;
            private Modification GGHSkinDefRingModification;
            private Modification GGHSkinDefTankDressBackLModification;
            private Modification GGHSkinDefTankDressBackRModification;
            private Modification GGHSkinDefTankTailBaseModification;
            private Modification GGHSkinDefTankDressFrontLModification;
            private Modification GGHSkinDefTankDressFrontRModification;
            private Modification GGHSkinDefTankCandleModification;
            private Modification GGHSkinDefTankEarLowerRModification;
            private Modification GGHSkinDefTankEarUpperRModification;
            private Modification GGHSkinDefTankEarLowerLModification;
            private Modification GGHSkinDefTankEarUpperLModification;
            private Modification GGHSkinDefTankRingModification;
            private Modification GGHSkinDefHatDressBackLModification;
            private Modification GGHSkinDefHatDressBackRModification;
            private Modification GGHSkinDefHatTailBaseModification;
            private Modification GGHSkinDefHatDressFrontLModification;
            private Modification GGHSkinDefHatDressFrontRModification;
            private Modification GGHSkinDefHatCandleModification;
            private Modification GGHSkinDefHatEarLowerRModification;
            private Modification GGHSkinDefHatEarUpperRModification;
            private Modification GGHSkinDefHatEarLowerLModification;
            private Modification GGHSkinDefHatEarUpperLModification;
            /// <summary>
            /// The only part that exists for just one skin; the other eleven prefabs appear once in
            /// each of the three skins.
            /// </summary>
            private Modification GGHSkinDefHathatModification;
            private Modification GGHSkinDefHatRingModification;

            #endregion Modifications
            #region BepInEx Methods

            /// <summary>
            /// Gives the manager the plugin logger and replaces SkinDef.Apply with the manager's
            /// SkinDefApply, which receives the original Apply delegate, the skin and the target
            /// object. The Hook is applied immediately and is not stored anywhere, so nothing in
            /// this file removes it.
            /// </summary>
            internal void BeforeStart()
            {
                // Reads Instance, so Start must assign Instance before calling BeforeStart.
                _DynamicSkinManager.InstanceLogger = Instance.Logger;
                new Hook(typeof(SkinDef).GetMethod("Apply"), new Action<Action<SkinDef, GameObject>, SkinDef, GameObject>(_DynamicSkinManager.SkinDefApply)).Apply();
            }

            internal void AfterStart()
            {
                // The three calls depend on this order: dynamic bone data is set on the fields
                // that InitializeModifications creates, and the registration passes those same
                // fully configured objects to the manager.
                InitializeModifications();
                InitializeDynamicBones();
                AddModificationsToList();
            }

            internal void BeforeBodyCatalogInit()
            {
                // These subscriptions are what the event raisers in the skin builders need;
                // BodyCatalogInit calls this before any builder runs.
                HuntressBodyGGHSkinDefSkinAddedEvent += onSkinAdded;
                HuntressBodyGGHSkinDefTankSkinAddedEvent += onSkinAdded;
                HuntressBodyGGHSkinDefHatSkinAddedEvent += onSkinAdded;
            }

            /// <summary>
            /// Invoked once after the skins are added; its body is empty, so that phase has no
            /// effect here.
            /// </summary>
            internal void AfterBodyCatalogInit()
            {

            }

            #endregion BepInEx Methods

            /// <summary>
            /// Builds every Modification from a prefab name, a bone name, the body name, a skin
            /// name token, a number, a flag and the shared asset bundle. The number given here for
            /// each field is the same number later passed to AddModification for that field.
            /// </summary>
            private void InitializeModifications()
            {
                // Uses the same prefab and bone names in all three skins, so one bundle asset
                // serves each skin's copy of that part.
                GGHSkinDefDressBackLModification = new Modification("DressBackL.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 74, true, assetBundle);
                GGHSkinDefDressBackRModification = new Modification("DressBackR.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 69, true, assetBundle);
                GGHSkinDefTailBaseModification = new Modification("TailBase.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 70, true, assetBundle);
                // The front dress pieces attach to the thigh bones, while the back pieces and the
                // tail attach to the pelvis.
                GGHSkinDefDressFrontLModification = new Modification("DressFrontL.prefab", "thigh.l", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 63, true, assetBundle);
                GGHSkinDefDressFrontRModification = new Modification("DressFrontR.prefab", "thigh.r", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 68, true, assetBundle);
                GGHSkinDefCandleModification = new Modification("Candle.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 39, true, assetBundle);
                GGHSkinDefEarLowerRModification = new Modification("EarLowerR.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 41, true, assetBundle);
                GGHSkinDefEarUpperRModification = new Modification("EarUpperR.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 45, true, assetBundle);
                GGHSkinDefEarLowerLModification = new Modification("EarLowerL.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 49, true, assetBundle);
                GGHSkinDefEarUpperLModification = new Modification("EarUpperL.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 53, true, assetBundle);
                GGHSkinDefRingModification = new Modification("Ring.prefab", "chest", "HuntressBody", "PELROZO_SKIN_GGHSKINDEF_NAME", 57, true, assetBundle);
                // The Tank modifications repeat the Goat Guide set with the same numbers and
                // bones, changing only the name token.
                GGHSkinDefTankDressBackLModification = new Modification("DressBackL.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 74, true, assetBundle);
                GGHSkinDefTankDressBackRModification = new Modification("DressBackR.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 69, true, assetBundle);
                GGHSkinDefTankTailBaseModification = new Modification("TailBase.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 70, true, assetBundle);
                GGHSkinDefTankDressFrontLModification = new Modification("DressFrontL.prefab", "thigh.l", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 63, true, assetBundle);
                GGHSkinDefTankDressFrontRModification = new Modification("DressFrontR.prefab", "thigh.r", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 68, true, assetBundle);
                GGHSkinDefTankCandleModification = new Modification("Candle.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 39, true, assetBundle);
                GGHSkinDefTankEarLowerRModification = new Modification("EarLowerR.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 41, true, assetBundle);
                GGHSkinDefTankEarUpperRModification = new Modification("EarUpperR.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 45, true, assetBundle);
                GGHSkinDefTankEarLowerLModification = new Modification("EarLowerL.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 49, true, assetBundle);
                GGHSkinDefTankEarUpperLModification = new Modification("EarUpperL.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 53, true, assetBundle);
                GGHSkinDefTankRingModification = new Modification("Ring.prefab", "chest", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", 57, true, assetBundle);
                // For the Hat skin, the numbers for both back dress pieces, the tail and both
                // front pieces are each one higher than in the other two skins.
                GGHSkinDefHatDressBackLModification = new Modification("DressBackL.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 75, true, assetBundle);
                GGHSkinDefHatDressBackRModification = new Modification("DressBackR.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 70, true, assetBundle);
                GGHSkinDefHatTailBaseModification = new Modification("TailBase.prefab", "pelvis", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 71, true, assetBundle);
                GGHSkinDefHatDressFrontLModification = new Modification("DressFrontL.prefab", "thigh.l", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 64, true, assetBundle);
                GGHSkinDefHatDressFrontRModification = new Modification("DressFrontR.prefab", "thigh.r", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 69, true, assetBundle);
                GGHSkinDefHatCandleModification = new Modification("Candle.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 39, true, assetBundle);
                GGHSkinDefHatEarLowerRModification = new Modification("EarLowerR.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 41, true, assetBundle);
                GGHSkinDefHatEarUpperRModification = new Modification("EarUpperR.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 45, true, assetBundle);
                GGHSkinDefHatEarLowerLModification = new Modification("EarLowerL.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 49, true, assetBundle);
                GGHSkinDefHatEarUpperLModification = new Modification("EarUpperL.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 53, true, assetBundle);
                // The Hat skin's extra part uses 57, which the Ring uses in the other two skins;
                // the Hat skin's Ring takes 58 instead.
                GGHSkinDefHathatModification = new Modification("hat.prefab", "head", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 57, true, assetBundle);
                GGHSkinDefHatRingModification = new Modification("Ring.prefab", "chest", "HuntressBody", "PELROZO_SKIN_GGHSKINDEFHAT_NAME", 58, true, assetBundle);
            }

            /// <summary>
            /// Must run after InitializeModifications, because it writes dynamicBoneData onto the
            /// objects stored in the fields. Every entry gets its own new empty collider and
            /// exclusion lists, so no two modifications share a list instance.
            /// </summary>
            private void InitializeDynamicBones()
            {
                // The four dress panels all use this parameter set: damping 0.2, distance 0.05,
                // elasticity 0.85, friction 0.6, radius 0.075, zero stiffness, force, gravity and
                // inert, and no frozen axis.
                GGHSkinDefDressBackLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressBackL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefDressBackRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressBackR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // The tail differs from the dress panels in elasticity 0.2, friction 0.8 and an
                // inert vector with y = 0.002.
                GGHSkinDefTailBaseModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Tail",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.2f, null,
                        /* m_Friction: */ 0.8f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0.002f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefDressFrontLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressFrontL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefDressFrontRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressFrontR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // The candle uses elasticity 0, radius 0 and an inert vector of (0, 1, 0), the
                // largest inert value in this method.
                GGHSkinDefCandleModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Candle",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 1f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // The lower ears use elasticity 0.5 and an inert vector with y = -0.001; the upper
                // ears keep elasticity 0.85 with zero inert, and all four ears use radius 0.
                GGHSkinDefEarLowerRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarLowerR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.5f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, -0.001f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefEarUpperRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarUpperR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefEarLowerLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarLowerL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.5f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, -0.001f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefEarUpperLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarUpperL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // The ring is the only part with a frozen axis, Z, and uses elasticity 0.2 and
                // friction 0.2.
                GGHSkinDefRingModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Ring",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.2f, null,
                        /* m_Friction: */ 0.2f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.Z);
                // The Tank bone data matches the Goat Guide values entry for entry, including the
                // root names, so changing a part's settings for one skin does not change it for
                // the others.
                GGHSkinDefTankDressBackLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressBackL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefTankDressBackRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressBackR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // Same tail values as the Goat Guide skin.
                GGHSkinDefTankTailBaseModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Tail",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.2f, null,
                        /* m_Friction: */ 0.8f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0.002f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefTankDressFrontLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressFrontL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefTankDressFrontRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressFrontR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // Same candle values as the Goat Guide skin, with inert (0, 1, 0).
                GGHSkinDefTankCandleModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Candle",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 1f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefTankEarLowerRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarLowerR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.5f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, -0.001f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefTankEarUpperRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarUpperR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefTankEarLowerLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarLowerL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.5f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, -0.001f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefTankEarUpperLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarUpperL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // The Tank ring keeps the Z-frozen axis like the other skins.
                GGHSkinDefTankRingModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Ring",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.2f, null,
                        /* m_Friction: */ 0.2f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.Z);
                // The Hat skin repeats the shared values for its eleven common parts; only the hat
                // entry further down has values of its own.
                GGHSkinDefHatDressBackLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressBackL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefHatDressBackRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressBackR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // Same tail values as the other two skins.
                GGHSkinDefHatTailBaseModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Tail",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.2f, null,
                        /* m_Friction: */ 0.8f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0.002f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefHatDressFrontLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressFrontL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefHatDressFrontRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "DressFrontR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0.075f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // Same candle values as the other two skins.
                GGHSkinDefHatCandleModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Candle",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 1f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefHatEarLowerRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarLowerR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.5f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, -0.001f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefHatEarUpperRModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarUpperR",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefHatEarLowerLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarLowerL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.5f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, -0.001f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                GGHSkinDefHatEarUpperLModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "EarUpperL",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.85f, null,
                        /* m_Friction: */ 0.6f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // The hat uses its own values: damping 0.4 instead of 0.2, elasticity 0.8,
                // friction 0.5 and radius 0.15, the largest radius in this method.
                GGHSkinDefHathatModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "hat",
                        /* m_Damping: */ 0.4f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.8f, null,
                        /* m_Friction: */ 0.5f, null,
                        /* m_Radius: */ 0.15f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.None);
                // The Hat skin's ring has the same values and Z-frozen axis as the other two
                // rings.
                GGHSkinDefHatRingModification.dynamicBoneData = new DynamicBoneData(
                        rootName: "Ring",
                        /* m_Damping: */ 0.2f, null,
                        /* m_DistanceToObject: */ 0.05f, null,
                        /* m_Elasticity: */ 0.2f, null,
                        /* m_Friction: */ 0.2f, null,
                        /* m_Radius: */ 0f, null,
                        /* m_Stiffness: */ 0f,
                        /* m_Force: */ new Vector3(0f, 0f, 0f),
                        /* m_Gravity: */ new Vector3(0f, 0f, 0f),
                        /* m_Inert: */ new Vector3(0f, 0f, 0f),
                        colliders: new List<DynamicBoneColliderData>(),
                        exclusions: new List<string>(),
                        freezeAxis: DynamicBone.FreezeAxis.Z);


            }

            /// <summary>
            /// Registers all thirty-four modifications with the shared manager, each under the same
            /// token and number passed to its constructor, so a number changed in
            /// InitializeModifications must also change here.
            /// </summary>
            private void AddModificationsToList()
            {
                // The Goat Guide skin's eleven parts are registered under its token with numbers
                // 74, 69, 70, 63, 68, 39, 41, 45, 49, 53 and 57.
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 74, GGHSkinDefDressBackLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 69, GGHSkinDefDressBackRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 70, GGHSkinDefTailBaseModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 63, GGHSkinDefDressFrontLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 68, GGHSkinDefDressFrontRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 39, GGHSkinDefCandleModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 41, GGHSkinDefEarLowerRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 45, GGHSkinDefEarUpperRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 49, GGHSkinDefEarLowerLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 53, GGHSkinDefEarUpperLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEF_NAME", 57, GGHSkinDefRingModification);
                // The Tank registrations reuse exactly the Goat Guide numbers under the Tank
                // token.
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 74, GGHSkinDefTankDressBackLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 69, GGHSkinDefTankDressBackRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 70, GGHSkinDefTankTailBaseModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 63, GGHSkinDefTankDressFrontLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 68, GGHSkinDefTankDressFrontRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 39, GGHSkinDefTankCandleModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 41, GGHSkinDefTankEarLowerRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 45, GGHSkinDefTankEarUpperRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 49, GGHSkinDefTankEarLowerLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 53, GGHSkinDefTankEarUpperLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFTANK_NAME", 57, GGHSkinDefTankRingModification);
                // The Hat registrations use the shifted numbers from the constructors (75, 70, 71,
                // 64, 69) and add the hat at 57, with the ring at 58.
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 75, GGHSkinDefHatDressBackLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 70, GGHSkinDefHatDressBackRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 71, GGHSkinDefHatTailBaseModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 64, GGHSkinDefHatDressFrontLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 69, GGHSkinDefHatDressFrontRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 39, GGHSkinDefHatCandleModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 41, GGHSkinDefHatEarLowerRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 45, GGHSkinDefHatEarUpperRModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 49, GGHSkinDefHatEarLowerLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 53, GGHSkinDefHatEarUpperLModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 57, GGHSkinDefHathatModification);
                GoatGuideHuntressPlugin._DynamicSkinManager.AddModification("PELROZO_SKIN_GGHSKINDEFHAT_NAME", 58, GGHSkinDefHatRingModification);
            }

            #region Event Handlers

            /// <summary>
            /// The shared handler for all three skin-added events; it forwards only the SkinDef to
            /// the manager and ignores the sender and the body prefab.
            /// </summary>
            private static void onSkinAdded(object sender, SkinAddedArgs e) => GoatGuideHuntressPlugin._DynamicSkinManager.AddSkinDef(e.skinDef);

            #endregion Event Handlers
        }
    }
}
