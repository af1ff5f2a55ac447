-- The battle's Lua side: builds the main plane through the bindings and answers the battle's calls.
-- Globals from the host: mainPlaneSys, planeObject, zergFirePos, protossFirePos1, protossFirePos2,
-- terranFirePos, guard, attack (the base attacks, as BigNumbers) and subPlane (a wingman).

local Fighting = 0
local Protoss = 2

local plane = MainPlane.Create(1, 0, "zergBullet", "protossBullet", "terranBullet", 3, 2, 1,
    0.4, 0.3, 0.3, attack, attack, attack, attack,
    0.1, 0.1, 0.1, 0.1, 1.5, 1.5, 1.5, 1.5,
    900, 900, 900, 900, 0, 0, 0, 0, 0.3,
    planeObject, zergFirePos, protossFirePos1, protossFirePos2, terranFirePos,
    { x = 0, y = -400 }, 30, 60)
mainPlaneSys:SetMainPlane(plane)
mainPlaneSys:SetGuardData(guard, { x = 0, y = -300 }, 500, 1000)
mainPlaneSys:SetPlaneState(Fighting)

print(string.format("Lua: main plane ready, Protoss damage %s, sub plane damage %s, crit chance %.2f",
    tostring(plane:GetHurt(Protoss)), tostring(subPlane:GetHurt()), subPlane:GetCritPro()))

Battle = { taps = 0 }

function Battle:ClickScreen(param)
    self.taps = self.taps + 1
    print("Lua: tap " .. self.taps .. ", a bullet kind drawn: " .. plane:GetBulletType())
end

function Battle:MainPlaneBeAttack(param)
    print(string.format("Lua: guard hit points %d of %d", mainPlaneSys:GetCurrentHp(), mainPlaneSys:GetTotalHp()))
end
