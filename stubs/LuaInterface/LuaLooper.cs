// Stand-in for tolua's LuaLooper and LuaCoroutine. LuaLooper calls the Lua global
// Update(deltaTime) every frame while it has a luaState. LuaCoroutine gives Lua tolua's
// coroutine globals, run by a MonoBehaviour's coroutines: StartCoroutine(f, ...) and, inside
// one, WaitForSeconds(t) and Yield(o) (nil or 0: the next frame); StopCoroutine(co).
using System;
using System.Collections;
using UnityEngine;

namespace LuaInterface
{
    public class LuaLooper : MonoBehaviour
    {
        public LuaState luaState;

        /// <summary>
        /// Only the global Update(deltaTime) is called each frame; tolua's LuaLooper drives the
        /// UpdateBeat, LateUpdateBeat and FixedUpdateBeat events instead.
        /// </summary>
        void Update()
        {
            if (luaState == null) return;
            LuaFunction update = luaState.GetFunction("Update");
            if (update == null) return;
            try
            {
                update.Call(Time.deltaTime);
            }
            finally
            {
                update.Dispose();
            }
        }

        public void Destroy() { luaState = null; }
    }

    public static class LuaCoroutine
    {
        static MonoBehaviour mb;

        const string code = @"
local _WaitForSeconds, _Yield, _StopCoroutine = WaitForSeconds, Yield, StopCoroutine
local comap = setmetatable({}, { __mode = 'k' })
local function resume(co, ...)
    local ok, msg = coroutine.resume(co, ...)
    if not ok then error(debug.traceback(co, msg), 0) end
end
local function wait(f, arg)
    local co = coroutine.running()
    comap[co] = f(arg, function() comap[co] = nil resume(co) end)
    return coroutine.yield()
end
function WaitForSeconds(t) return wait(_WaitForSeconds, t) end
function Yield(o) return wait(_Yield, o) end
function StartCoroutine(f, ...)
    local co = coroutine.create(f)
    resume(co, ...)
    return co
end
function StopCoroutine(co)
    local c = comap[co]
    comap[co] = nil
    if c then _StopCoroutine(c) end
end";

        public static void Register(LuaState state, MonoBehaviour behaviour)
        {
            mb = behaviour;
            state.BeginModule(null);
            state.RegFunction("WaitForSeconds", WaitForSeconds);
            state.RegFunction("Yield", Yield);
            state.RegFunction("StopCoroutine", StopCoroutine);
            state.EndModule();
            state.DoString(code, "=LuaCoroutine");
        }

        static int WaitForSeconds(IntPtr L) { return Start(L, new WaitForSeconds((float)LuaDLL.luaL_checknumber(L, 1))); }

        static int Yield(IntPtr L) { return Start(L, ToLua.ToVarObject(L, 1)); }

        static int Start(IntPtr L, object wait)
        {
            LuaFunction resume = (LuaFunction)ToLua.ToVarObject(L, 2);
            ToLua.PushObject(L, mb.StartCoroutine(Resume(wait, resume)));
            return 1;
        }

        static IEnumerator Resume(object wait, LuaFunction resume)
        {
            yield return wait;
            try
            {
                resume.Call();
            }
            finally
            {
                resume.Dispose();
            }
        }

        static int StopCoroutine(IntPtr L)
        {
            mb.StopCoroutine((Coroutine)ToLua.CheckObject(L, 1, typeof(Coroutine)));
            return 0;
        }
    }
}
