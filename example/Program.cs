// The start: a short program that plays the game's and the loader's part for the plug-in, on the
// stand-ins in stubs/, then makes the body catalog available, loads a language and applies each skin,
// printing what happened.
using GoatGuideHuntress;
using RoR2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AddressableAssets;

public static class Host
{
    /// <summary>The game's content: the HuntressBody prefab in the body catalog, and the shader in Addressables.</summary>
    public static GameObject CreateGame()
    {
        // The plug-in reads this shader by its Addressables key. The stub's LoadAssetAsync returns
        // null for any key that is not in this catalog, so the key must be added before the
        // plug-in loads anything.
        Addressables.catalog["RoR2/Base/Shaders/HGStandard.shader"] = new Shader { name = "HGStandard" };

        GameObject body = new GameObject("HuntressBody");
        GameObject model = Child("mdlHuntress", body.transform).gameObject;
        body.AddComponent<ModelLocator>().modelTransform = model.transform;

        Transform armature = Child("HuntressArmature", model.transform);
        Transform pelvis = Child("pelvis", armature);
        Child("thigh.l", pelvis);
        Child("thigh.r", pelvis);
        Transform chest = Child("chest", pelvis);
        Child("head", chest);
        for (int i = 6; i <= 40; i++)
            Child($"bone.{i:00}", chest);
        // GetComponentsInChildren returns the armature's own transform first, and Skip(1) drops
        // it. The bone list is pelvis, thigh.l, thigh.r, chest, head and then bone.06 to bone.40.
        // That makes 5 + 35 = 40 bones, with pelvis at 0 and bone.06 at 5.
        Transform[] bones = armature.gameObject.GetComponentsInChildren<Transform>(true).Skip(1).ToArray();

        // Twelve renderers, in the order GetComponentsInChildren gives them: 1 is the bow, 10 the body.
        Renderer[] renderers = new Renderer[12];
        for (int i = 0; i < renderers.Length; i++)
        {
            // Renderer 1 is named HuntressBowMesh and renderer 10 HuntressMesh. Every other index
            // i gets the name HuntressPart{i}Mesh, for example HuntressPart3Mesh.
            string name = i == 1 ? "HuntressBowMesh" : i == 10 ? "HuntressMesh" : $"HuntressPart{i}Mesh";
            GameObject rendererObject = Child(name, model.transform).gameObject;
            // Only renderers 1 and 10 are skinned. The casts below and in Main depend on that.
            renderers[i] = i == 1 || i == 10 ? rendererObject.AddComponent<SkinnedMeshRenderer>() : rendererObject.AddComponent<Renderer>();
            // Removing "Mesh" from the object name gives the material name. For example, i = 1
            // gives matHuntressBow, i = 10 gives matHuntress and i = 3 gives matHuntressPart3.
            renderers[i].sharedMaterial = new Material { name = "mat" + name.Replace("Mesh", "") };
        }
        SkinnedMeshRenderer bodyRenderer = (SkinnedMeshRenderer)renderers[10], bowRenderer = (SkinnedMeshRenderer)renderers[1];
        // The chained assignment gives both renderers the same 40-element array instance as their
        // starting bone list.
        bodyRenderer.bones = bowRenderer.bones = bones;
        bodyRenderer.sharedMesh = new Mesh { name = "HuntressMesh" };
        bowRenderer.sharedMesh = new Mesh { name = "HuntressBowMesh" };

        // The default skin turns renderers 11 and 0 on. It also puts back the current materials of
        // renderers 10 and 1, and the meshes of both skinned renderers. Applying it therefore
        // returns the model to this starting state.
        model.AddComponent<ModelSkinController>().skins = new[]
        {
            new SkinDef
            {
                name = "skinHuntressDefault",
                nameToken = "HUNTRESS_DEFAULT_SKIN_NAME",
                rootObject = model,
                gameObjectActivations = new[] { 11, 0 }.Select(i => new SkinDef.GameObjectActivation { gameObject = renderers[i].gameObject, shouldActivate = true }).ToArray(),
                rendererInfos = new[] { 10, 1 }.Select(i => new CharacterModel.RendererInfo { renderer = renderers[i], defaultMaterial = renderers[i].sharedMaterial }).ToArray(),
                meshReplacements = new[] { bodyRenderer, bowRenderer }.Select(r => new SkinDef.MeshReplacement { renderer = r, mesh = r.sharedMesh }).ToArray(),
            },
        };

        // SetBodyPrefabs copies the controller's skins array into BodyCatalog.skins at this
        // moment. HuntressBody is the only body, so its index is 0.
        BodyCatalog.SetBodyPrefabs(new[] { body });
        return body;
    }

    private static Transform Child(string name, Transform parent)
    {
        GameObject child = new GameObject(name);
        // Passing false keeps the new child's local position and rotation, rather than its world
        // ones, under the parent.
        child.transform.SetParent(parent, false);
        return child.transform;
    }

    /// <summary>The loader's part: the plug-in's component on a GameObject, then the engine's call of its Start.</summary>
    public static GoatGuideHuntressPlugin LoadPlugin()
    {
        GoatGuideHuntressPlugin plugin = new GameObject("BepInEx_Manager").AddComponent<GoatGuideHuntressPlugin>();
        // GetMethod is only given the NonPublic flag, so it finds Start only if Start is
        // non-public. Otherwise it returns null and Invoke throws. If Start itself throws, the
        // exception arrives wrapped in a TargetInvocationException.
        typeof(GoatGuideHuntressPlugin).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
        return plugin;
    }

    public static Language LoadLanguage()
    {
        Language language = new Language(new Dictionary<string, string> { ["HUNTRESS_DEFAULT_SKIN_NAME"] = "Default" });
        // The stub's detours only affect calls made after the hook is added. Because this runs
        // after LoadPlugin, any hook on LoadStrings added during Start runs here. The stub's own
        // body first resets the table to the single "Default" entry.
        language.LoadStrings();
        return language;
    }
}

public static class Program
{
    public static void Main()
    {
        GameObject body = Host.CreateGame();
        Host.LoadPlugin();
        // This runs every callback that was queued with CallWhenAvailable before this point, once
        // each. Callbacks registered later run immediately.
        BodyCatalog.availability.MakeAvailable();
        Language language = Host.LoadLanguage();

        // FindBodyIndex returns -1 for a body that is not registered, and that -1 would index out
        // of range here. For this body the index is 0.
        SkinDef[] skins = BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(body)];
        // A token with no string prints as the token itself.
        Console.WriteLine($"Skins on {body.name}: " + string.Join(", ", skins.Select(skin => $"{skin.name} \"{language.GetLocalizedStringByToken(skin.nameToken)}\"")));
        // Skip(1) leaves out skins[0], the default skin built in CreateGame, so only the other
        // skins' materials are listed. A material with no shader prints "none".
        foreach (CharacterModel.RendererInfo rendererInfo in skins.Skip(1).SelectMany(skin => skin.rendererInfos))
            Console.WriteLine($"  material {rendererInfo.defaultMaterial.name}: shader {rendererInfo.defaultMaterial.shader?.name ?? "none"}");

        GameObject model = body.GetComponent<ModelLocator>().modelTransform.gameObject;
        // Index 10 and index 1 point to the same objects as in CreateGame only while
        // GetComponentsInChildren returns renderers in creation order. If either one is not a
        // SkinnedMeshRenderer, the cast throws InvalidCastException.
        Renderer[] renderers = model.GetComponentsInChildren<Renderer>(true);
        SkinnedMeshRenderer bodyRenderer = (SkinnedMeshRenderer)renderers[10], bowRenderer = (SkinnedMeshRenderer)renderers[1];
        // The default skin is applied last, after the other skins. Its output then shows whether
        // the parts and extra bones added by the earlier skins were removed again.
        foreach (SkinDef skin in skins.Skip(1).Append(skins[0]))
        {
            skin.Apply(model);
            // Hidden renderers are the indices whose own GameObject is inactive. A renderer whose
            // parent is inactive but which is itself active does not count as hidden.
            Console.WriteLine($"Applied \"{language.GetLocalizedStringByToken(skin.nameToken)}\": hidden renderers [{string.Join(", ", Enumerable.Range(0, renderers.Length).Where(i => !renderers[i].gameObject.activeSelf))}]");
            Console.WriteLine($"  renderer 10: {bodyRenderer.sharedMesh.name} with {bodyRenderer.sharedMaterial.name}; renderer 1: {bowRenderer.sharedMesh.name} with {bowRenderer.sharedMaterial.name}");
            // The parts are sorted by where their transform sits in the body renderer's bone list.
            // A part whose transform is not in that list gets position -1 and sorts first. If no
            // DynamicBone exists, DefaultIfEmpty prints "none".
            IEnumerable<string> parts = model.GetComponentsInChildren<DynamicBone>(true).OrderBy(part => Array.IndexOf(bodyRenderer.bones, part.transform))
                .Select(part => $"{part.name} under {part.transform.parent.name} at {Array.IndexOf(bodyRenderer.bones, part.transform)}");
            Console.WriteLine($"  parts: {string.Join(", ", parts.DefaultIfEmpty("none"))}; {bodyRenderer.bones.Length} bones");
        }
    }
}
