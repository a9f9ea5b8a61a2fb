-- SkillManager: the host player's skills as C# hands them over (learned skills, their sections and
-- cool-downs), their templates from the rows of ConstConfig.skills, and the shortcut bar.
SkillManager = SkillManager or {}
-- The learned skills by id: { level, current section, next section }.
SkillManager.skills = {}
-- The input window of each skill's next section, and its cool-down (s).
SkillManager.waits = {}
SkillManager.cools = {}

function SkillManager.Row(id)
    for _, row in ipairs(ConstConfig.skills) do
        if row[1] == id then return row end
    end
end

-- Fills C#'s template of skill id: one section that waits for input, in the row's range, with the
-- row's target type and area warning.
function GetSkillTemplById(id, templ)
    local row = SkillManager.Row(id)
    if row == nil then return end
    templ:SetSkillId(id)
    templ:SetSkillTyep(row[2])
    templ:SetCoolTime(row[3])
    templ:NewSectionByNum(1)
    templ:SetSectionNum(1)
    local section = DFSkill.SkillSection.New()
    section:SetTimeType(2)
    section:IsRequireInput(true)
    section:SetTarget(row[8])
    section:SetRange(row[4])
    section:SetSkillActLockTime(row[6])
    section:SetSkillMotion(row[7])
    section:SetHaveWarning(row[9])
    section:SetSkillAttackTiime(row[10])
    section:SetParameter(row[11])
    templ:SetSectionArr(0, section)
end

-- The learned skill on a shortcut (0 the normal attack, 1..4 the skill bar); 0 for none.
function SkillManager.GetSkillIdByMapping(shortcut)
    for id in pairs(SkillManager.skills) do
        if SkillManager.Row(id)[5] == shortcut then return id end
    end
    return 0
end

function SkillManager.GetRange(id, section) return SkillManager.Row(id)[4] end
function SkillManager.SkillCanExec(id, section) return 1 end
function SkillManager.MaxCount(id, section) return 1 end
function SkillManager.Parameter(id, section) return 0 end
function SkillManager.Parameter2(id, section) return 0 end
function SkillManager.GetCoolTime(obj, id) return SkillManager.Row(id)[3] end

-- A skill learned (Init) or its sections moved on (Update): 1 tells C# it is taken.
function SkillManager.InitSkillDataFromCs(id, level, curSection, nextSection)
    SkillManager.skills[id] = { level, curSection, nextSection }
    return 1
end

SkillManager.UpdateSkillDataFromCs = SkillManager.InitSkillDataFromCs

function SkillManager.SetSkillTalent(id) return 1 end

function SkillManager.RemoveSkill(obj, id)
    SkillManager.skills[id] = nil
end

-- The shortcut bar's state of a skill: its next section's input window, its cool-down.
function SkillManager.StartSection(obj, id, nextSection, waitTime, hasCD, shotTime, costTime)
    SkillManager.waits[id] = waitTime
end

function SkillManager.ResetSection(obj, id, shotTime, costTime)
    SkillManager.waits[id] = 0
end

function SkillManager.CDSection(obj, id, totalTime, startTime, hasCD)
    SkillManager.cools[id] = totalTime
end

-- The host's ride state (RIDE_STATE) changes the bar; a temporary skill and its uses left.
function SkillManager.OnChangeState(state, param)
    SkillManager.state = state
end

function SkillManager.GetCurTempSkillId()
    return SkillManager.tempSkill or 0
end

function SkillManager.UpdateTemppSkill(id, level, leaveTime, leaveTimes)
    SkillManager.tempSkill = leaveTimes > 0 and id or 0
end
