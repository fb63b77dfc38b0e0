/*
 * Checks what the plug-in does to the Huntress body held by the shared Plug-in fixture: when its
 * three skins are added, their names, meshes, materials and shader, and the warnings it logs. The
 * last two tests rerun the plug-in's body catalog step through the fixture on other bodies, either
 * none at all or a bare model. The fixture then puts the real body back, so the remaining tests
 * still see it.
 */
using RoR2;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Xunit;

[Collection("Plug-in")]
public class PluginTests
{
    /// <summary>
    /// The name tokens of the three added skins, in the order they follow the default skin in the
    /// skins array.
    /// </summary>
    private static readonly string[] Tokens = { "PELROZO_SKIN_GGHSKINDEF_NAME", "PELROZO_SKIN_GGHSKINDEFTANK_NAME", "PELROZO_SKIN_GGHSKINDEFHAT_NAME" };
    private readonly GameFixture game;

    public PluginTests(GameFixture game) => this.game = game;

    [Fact]
    public void Start_adds_the_skins_only_once_the_body_catalog_is_available()
    {
        // Counted after the plug-in loads but before the body catalog is made available, so only
        // the default skin is there. The other three arrive on availability.
        Assert.Equal(1, game.skinsAfterStart);
        Assert.Equal(4, game.model.GetComponent<ModelSkinController>().skins.Length);
    }

    [Fact]
    public void Loading_a_language_names_the_three_skins_beside_its_own_strings()
    {
        Language language = Host.LoadLanguage();

        Assert.Equal(new[] { "Goat Guide", "Casual", "Cultish" }, Tokens.Select(language.GetLocalizedStringByToken));
        Assert.Equal("Default", language.GetLocalizedStringByToken("HUNTRESS_DEFAULT_SKIN_NAME"));
    }

    [Fact]
    public void The_skins_six_materials_have_the_games_shader()
    {
        // The renderer infos of the three skins are flattened in skin order into the six materials
        // named below.
        Material[] materials = new[] { "GGHSkinDef", "GGHSkinDefTank", "GGHSkinDefHat" }.SelectMany(name => game.Skin(name).rendererInfos).Select(info => info.defaultMaterial).ToArray();

        Assert.Equal(new[] { "GGSlipMat", "GGBow", "GGTankMat", "GGBowAlt", "GGHatMat", "GGBowAlt2" }, materials.Select(material => material.name));
        Assert.All(materials, material => Assert.Same(Addressables.catalog["RoR2/Base/Shaders/HGStandard.shader"], material.shader));
    }

    [Fact]
    public void Three_skins_are_added_to_HuntressBody_and_apply_their_meshes_and_materials()
    {
        SkinDef[] skins = game.model.GetComponent<ModelSkinController>().skins;
        // The controller and the body catalog must share one skins array object, not hold copies.
        Assert.Same(skins, BodyCatalog.skins[(int)BodyCatalog.FindBodyIndex(game.body)]);
        Assert.Equal(Tokens, skins.Skip(1).Select(skin => skin.nameToken));
        Assert.All(skins.Skip(1), skin => Assert.True(skin.icon && skin.rootObject == game.model));

        Renderer[] renderers = game.model.GetComponentsInChildren<Renderer>(true);
        game.Skin("GGHSkinDef").Apply(game.model);
        // Of the model's twelve renderers, GGHSkinDef leaves only those at 0 and 11 inactive.
        Assert.Equal(new[] { 0, 11 }, Enumerable.Range(0, 12).Where(i => !renderers[i].gameObject.activeSelf));
        Assert.Equal(("DynBodySlip", "GGSlipMat"), (((SkinnedMeshRenderer)renderers[10]).sharedMesh.name, renderers[10].sharedMaterial.name));
        Assert.Equal(("DynGGBow", "GGBow"), (((SkinnedMeshRenderer)renderers[1]).sharedMesh.name, renderers[1].sharedMaterial.name));
        // Puts the shared model back on the default skin before other tests use it.
        skins[0].Apply(game.model);
    }

    [Fact]
    public void Without_HuntressBody_each_skin_is_attempted_and_warned_about()
    {
        // With no bodies passed, the catalog step runs against an empty catalog, so HuntressBody
        // is not found.
        string log = game.LogBodyCatalogInit();

        foreach (string skinDefName in new[] { "GGHSkinDef", "GGHSkinDefTank", "GGHSkinDefHat" })
            Assert.Contains($"[Warning:Goat Guide Huntress] Failed to add \"{skinDefName}\" skin because \"HuntressBody\" doesn't exist", log);
    }

    [Fact]
    public void A_model_with_too_few_renderers_names_the_field_that_failed()
    {
        // A bare body whose model has a single SkinnedMeshRenderer and none of the children the
        // skins switch.
        GameObject body = new GameObject("HuntressBody");
        GameObject model = new GameObject("mdlHuntress");
        body.AddComponent<ModelLocator>().modelTransform = model.transform;
        model.AddComponent<ModelSkinController>();
        model.AddComponent<SkinnedMeshRenderer>();

        string log = game.LogBodyCatalogInit(body);

        // One warning per skin, three in all, naming the Game Object Activations field. Afterwards
        // no skin is left in the controller.
        Assert.Equal(3, log.Split('\n').Count(line => line.Contains("[Warning:Goat Guide Huntress] Field causing issue: Game Object Activations")));
        Assert.Empty(model.GetComponent<ModelSkinController>().skins);
    }
}
