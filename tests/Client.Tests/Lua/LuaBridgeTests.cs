/*
 * Exercises the bridge between Lua scripts and wrapped C# types through the LuaScriptMgr from
 * Bean<LuaScriptMgr>.Instance. Each test either runs script text with DoString or calls Lua
 * functions by dotted name, then checks the values that come back. Results arrive as object arrays
 * in return order, and Lua numbers arrive as doubles, so whole numbers are compared as 3.0 or
 * 60.0. xUnit makes a new class instance per test, so Start runs before every test and Clear after
 * it. One test builds its own LuaState to check registration order apart from the manager.
 */
using System;
using EvteVex;
using LuaInterface;
using Xunit;

namespace Client.Tests.Lua
{
    /// <summary>The Lua bridge: scripts calling the wrapped C# classes, and C# calling Lua.</summary>
    public class LuaBridgeTests : IDisposable
    {
        /// <summary>
        /// The manager is taken from Bean&lt;LuaScriptMgr&gt;.Instance rather than constructed, so
        /// Start in the constructor and Clear in Dispose bracket each test's use of it.
        /// </summary>
        readonly LuaScriptMgr mgr = Bean<LuaScriptMgr>.Instance;

        public LuaBridgeTests()
        {
            mgr.Start();
        }

        public void Dispose()
        {
            mgr.Clear();
        }

        [Fact]
        public void ScriptsReachEveryKindOfWrappedMember()
        {
            // One script reaches a constructor, field and property writes, a colon-syntax instance
            // method, a nested enum and its IntToEnum helper, a static regex helper and a
            // table-making helper. Its eleven returns land in order at r[0] to r[10].
            object[] r = mgr.lua.DoString(@"
                local m = EvteVex.UIModelInfo.New()
                m.prof = 3
                m.ModelName = 'warrior'
                local s = EvteVex.GAME_SETTING.New()
                s:SetDefaultHigh(false, false)
                s.MusicVolume = 60
                return m, m.prof, m.ModelName, EvteVex.LogMan.Tag.Warning, EvteVex.LogMan.Tag.IntToEnum(8),
                    EvteVex.LuaUtil.RegexIsMatch('^a.c$', 'abc'), EvteVex.LuaUtil.RegexIsMatch('^a.c$', 'abd'),
                    s.Quality, s.MusicVolume, s, type(EvteVex.LuaUtil.CreateLuaTable(4, 0))");
            UIModelInfo info = Assert.IsType<UIModelInfo>(r[0]);
            Assert.Equal("warrior", info.ModelName);
            // The field prof was set to 3 from Lua and reads back as the double 3.0.
            Assert.Equal(3.0, r[1]);
            Assert.Equal("warrior", r[2]);
            Assert.Equal(LogMan.Tag.Warning, r[3]);
            // IntToEnum(8) returns the enum value 8, compared here as a cast instead of a named
            // member.
            Assert.Equal((LogMan.Tag)8, r[4]);
            Assert.Equal(new object[] { true, false }, new[] { r[5], r[6] });
            // Quality reads HIGH after SetDefaultHigh(false, false). r[9] is the settings object
            // itself, so its Quality is checked again from C#.
            Assert.Equal(QUALITY.HIGH, r[7]);
            Assert.Equal(60.0, r[8]);
            Assert.Equal(QUALITY.HIGH, Assert.IsType<GAME_SETTING>(r[9]).Quality);
            // LuaUtil.CreateLuaTable leaves the new table as the call's result.
            Assert.Equal("table", r[10]);
        }

        [Fact]
        public void ErrorsInCSharpFunctionsBecomeLuaErrorsWithTheirMessage()
        {
            // Each pcall keeps its error inside the script and returns false plus the message, so
            // the four pairs land at r[0] to r[7].
            object[] r = mgr.lua.DoString(@"
                local ok1, e1 = pcall(EvteVex.UIModelInfo.New, 1)
                local ok2, e2 = pcall(function() EvteVex.UIModelInfo.New().nosuch = 1 end)
                local ok3, e3 = pcall(EvteVex.LogMan.Logout)
                local ok4, e4 = pcall(function() EvteVex.GAME_SETTING.New():SetDefaultLow() end)
                return ok1, e1, ok2, e2, ok3, e3, ok4, e4");
            Assert.Equal(false, r[0]);
            Assert.Equal("invalid arguments to method: UIModelInfo.New", r[1]);
            Assert.Equal(false, r[2]);
            Assert.Contains("field or property nosuch does not exist", (string)r[3]);
            // A C# exception inside a wrap reaches the script as an error, not the host.
            Assert.Equal(false, r[4]);
            Assert.Contains("NullReferenceException", (string)r[5]);
            // A wrong argument count: the wrap's CheckArgsCount message, not its catch-all's.
            Assert.Equal(false, r[6]);
            Assert.Equal("no overload for method takes '1' arguments", r[7]);
        }

        [Fact]
        public void CSharpCallsLuaFunctionsWithArgumentsAndResults()
        {
            mgr.lua.DoString(@"
                Calc = {}
                function Calc.Add(a, b) return a + b, 'sum' end
                function Calc.Name(s) return 'hello ' .. s end
                function Calc.Info(m) return m.ModelName end");
            // CallLuaFunction resolves the dotted name and returns every result, so Add(2, 3.5)
            // gives 5.5 and then "sum".
            object[] r = mgr.CallLuaFunction("Calc.Add", 2, 3.5);
            Assert.Equal(new object[] { 5.5, "sum" }, r);
            // The _numRet variant yields only the first result as a double: 3 + 4 gives 7.0.
            Assert.Equal(7.0, mgr.CallLuaFunction_numRet("Calc.Add", true, 3, 4));
            Assert.Equal(3.0, mgr.CallLuaFunction_numRetnumArgs("Calc.Add", true, new[] { new LuaNumArg(1), new LuaNumArg(2) }));
            Assert.Equal("hello lua", mgr.CallLuaFunction_strRet("Calc.Name", false, "lua"));
            Assert.Equal("knight", mgr.CallLuaFunctionCache("Calc.Info", new UIModelInfo { ModelName = "knight" })[0]);
            // A missing function under an existing table gives null, not an exception, and under
            // _numRet a missing table gives 0.0.
            Assert.Null(mgr.CallLuaFunction("Calc.Missing"));
            Assert.Equal(0.0, mgr.CallLuaFunction_numRet("Missing.Func", true));
        }

        [Fact]
        public void AScriptErrorReachesCSharpAsLuaScriptException()
        {
            mgr.lua.DoString("function Fails() error('bad state') end");
            // error() raised inside a Lua function called from C# surfaces as LuaScriptException,
            // carrying the error text.
            LuaScriptException e = Assert.Throws<LuaScriptException>(() => mgr.CallLuaFunction("Fails"));
            Assert.Contains("bad state", e.Message);
            // So does a wrap's error met while C# reads a path (an object field read on the class).
            e = Assert.Throws<LuaScriptException>(() => mgr.lua["EvteVex.UIModelInfo.prof"]);
            Assert.Contains("unknown member name prof", e.Message);
            // Checks that neither failure left values behind on the Lua stack.
            Assert.Equal(0, LuaDLL.lua_gettop(mgr.lua.L));
        }

        [Fact]
        public void AnObjectKeepsOneUserdataAndIsReleasedWhenLuaDropsIt()
        {
            UIModelInfo info = new UIModelInfo();
            mgr.lua["Held"] = info;
            // rawequal is true only if both pushes of info produced the same userdata, and the
            // translator then holds a single entry for it.
            object[] r = mgr.CallLuaFunction("rawequal", info, info);
            Assert.Equal(true, r[0]);
            Assert.Single(mgr.lua.translator.objects);
            mgr.lua["Held"] = null;
            // Once the global no longer refers to the object, a Lua GC collects the userdata and
            // its entry leaves translator.objects.
            mgr.LuaGC();
            Assert.Empty(mgr.lua.translator.objects);
        }

        [Fact]
        public void DelegateFactoryTurnsLuaFunctionsIntoDelegates()
        {
            mgr.lua.DoString(@"
                calls = 0
                function Bump(x) calls = calls + 1; last = x end
                function IsBig(x) return x > 10 end
                made = DelegateFactory.Action_object(Bump)");
            // Action_object wrapped Bump as Action<object>. Calling it runs Bump, which sets calls
            // to 1 and last to "hi", checked below.
            Action<object> fromScript = Assert.IsType<Action<object>>(mgr.lua["made"]);
            fromScript("hi");
            var isBig = (Predicate<object>)DelegateFactory.CreateDelegate(typeof(Predicate<object>), (LuaInterface.LuaFunction)mgr.lua["IsBig"]);
            Assert.True(isBig(42));
            Assert.False(isBig(3));
            Assert.Equal(1.0, mgr.lua["calls"]);
            Assert.Equal("hi", mgr.lua["last"]);
            // Asking for a delegate type the factory does not build, here Func<int>, gives null.
            Assert.Null(DelegateFactory.CreateDelegate(typeof(Func<int>), (LuaInterface.LuaFunction)mgr.lua["IsBig"]));
        }

        [Fact]
        public void ALibraryUnderAClassStaysWhenTheClassRegistersAfterIt()
        {
            using (LuaState state = new LuaState())
            {
                // The nested Tag library is registered before its enclosing LogMan class. The
                // checks show that LogMan's later registration keeps Tag reachable and also adds
                // Logout.
                LogMan_TagWrap.Register(state.L);
                LogManWrap.Register(state.L);
                Assert.Equal(LogMan.Tag.Info, state.DoString("return EvteVex.LogMan.Tag.Info")[0]);
                Assert.NotNull(state["EvteVex.LogMan.Logout"]);
            }
        }

        [Fact]
        public void WrappedCallsWorkInsideACoroutine()
        {
            // The first co() runs until the yield and returns the name. The second resumes the
            // coroutine and returns the object, so wrapped calls work across a yield.
            object[] r = mgr.lua.DoString(@"
                local co = coroutine.wrap(function()
                    local m = EvteVex.UIModelInfo.New()
                    m.ModelName = 'mage'
                    coroutine.yield(m.ModelName)
                    return m
                end)
                return co(), co()");
            Assert.Equal("mage", r[0]);
            Assert.Equal("mage", Assert.IsType<UIModelInfo>(r[1]).ModelName);
        }
    }
}
