// Stand-in for MonoMod.RuntimeDetour (not served by any registry here). Its hooks hand on to
// Lib.Harmony, which really detours the method: a prefix runs the newest hook instead of the method,
// and the hook's orig runs the one before it, or the method's own body through the patched method,
// which the prefix then lets pass once.
using HarmonyLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace MonoMod.RuntimeDetour
{
    public class Hook
    {
        private readonly MethodBase from;
        private readonly Delegate to;
        private bool applied;

        /// <summary>
        /// Creating a Hook in this stub installs nothing until Apply is called. In MonoMod, a Hook
        /// built this way applies itself as soon as it is constructed.
        /// </summary>
        public Hook(MethodBase from, Delegate to)
        {
            this.from = from;
            this.to = to;
        }

        public void Apply()
        {
            if (!applied)
                Detours.Add(from, to);
            applied = true;
        }
    }

    /// <summary>The hooks of each detoured method, oldest first. Hooked methods return nothing here.</summary>
    internal static class Detours
    {
        private static readonly Harmony harmony = new Harmony("MonoMod.RuntimeDetour");
        private static readonly Dictionary<MethodBase, List<Delegate>> hooks = new Dictionary<MethodBase, List<Delegate>>();
        [ThreadStatic] private static MethodBase passing;

        internal static void Add(MethodBase method, Delegate hook)
        {
            if (!hooks.TryGetValue(method, out List<Delegate> methodHooks))
            {
                hooks[method] = methodHooks = new List<Delegate>();
                harmony.Patch(method, prefix: new HarmonyMethod(typeof(Detours).GetMethod(nameof(Prefix), BindingFlags.Static | BindingFlags.NonPublic)));
            }
            methodHooks.Add(hook);
        }

        internal static void Remove(MethodBase method, Delegate hook)
        {
            if (hooks.TryGetValue(method, out List<Delegate> methodHooks) && methodHooks.LastIndexOf(hook) is int index && index >= 0)
                methodHooks.RemoveAt(index);
        }

        private static bool Prefix(MethodBase __originalMethod, object __instance, object[] __args)
        {
            if (passing == __originalMethod)
            {
                passing = null;
                return true;
            }
            if (hooks[__originalMethod].Count == 0)
                return true;
            Run(__originalMethod, hooks[__originalMethod].Count - 1, __instance, __args);
            return false;
        }

        private static void Run(MethodBase method, int level, object instance, object[] args)
        {
            try
            {
                if (level < 0)
                {
                    passing = method;
                    method.Invoke(instance, args);
                    return;
                }
                Delegate hook = hooks[method][level];
                Type origType = hook.GetType().GetMethod("Invoke").GetParameters()[0].ParameterType;
                ParameterExpression[] parameters = origType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
                Delegate orig = Expression.Lambda(origType, Expression.Call(typeof(Detours).GetMethod(nameof(Run), BindingFlags.Static | BindingFlags.NonPublic),
                    Expression.Constant(method, typeof(MethodBase)), Expression.Constant(level - 1),
                    Expression.Convert(parameters[0], typeof(object)),
                    Expression.NewArrayInit(typeof(object), parameters.Skip(1).Select(p => Expression.Convert(p, typeof(object))))), parameters).Compile();
                hook.DynamicInvoke(new object[] { orig, instance }.Concat(args).ToArray());
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}

namespace MonoMod.RuntimeDetour.HookGen
{
    public static class HookEndpointManager
    {
        public static void Add(MethodBase method, Delegate hookDelegate) => Detours.Add(method, hookDelegate);

        /// <summary>Takes off the hook that an equal delegate added.</summary>
        public static void Remove(MethodBase method, Delegate hookDelegate) => Detours.Remove(method, hookDelegate);
    }
}
