using AGBModern;
using LibRecomp;
using LibRecomp.Mods;
using RecompiledFuncs;

namespace PMDGreen.Tests;

[Collection("Runtime")]
public class MendedRoutineTests
{
    [Fact]
    public void ANegativeDurationConfiguresTheRecordWithThirtyFramesInStateTwo()
    {
        // sub_809985C (sub_809977C.cs): R1 - 0 gives N != V for R1 < 0, so R1 becomes 30 and the
        // state word 2; both are stored at R0 + 0, +4 and +6, then the pushed R14 is popped into R0.
        var ctx = new RecompContext { R0 = 0x02001000, R1 = unchecked((uint)-5), R13 = Game.StackPointer, R14 = 0x08001235 };
        Memory.Write16(0x02001004, 0xAAAA);
        Memory.Write16(0x02001006, 0xAAAA);
        Funcs.sub_809985C(ctx);
        Assert.Equal(2u, Memory.Read32(0x02001000));
        Assert.Equal((ushort)30, Memory.Read16(0x02001004));
        Assert.Equal((ushort)30, Memory.Read16(0x02001006));
        Assert.Equal(0x08001235u, ctx.R0);
        Assert.Equal(Game.StackPointer, ctx.R13);
    }

    [Fact]
    public void TheSleepEndsWhenTheWakeKeysArePressed()
    {
        // sub_800BB44 (sub_800BB44.cs): KEYCNT gets 0xC304, Select+R+L with bit 14 (IRQ) and bit 15
        // (all keys). The BIOS Stop (SWI 3) ends only on a key interrupt, so without bit 14 the
        // console sleeps for ever. The host presses the keys at its first frame wait; a second wait
        // means the sleep did not end. The IRQ handler releases them for the closing key wait.
        Scheduler.Reset();
        Keypad.SetPressed([]);
        Memory.IO[6] = Video.VBlankLine; // VCOUNT: in VBlank
        Memory.Write16(0x04000200, 0);
        Memory.Write16(0x04000202, 0xFFFF);
        Memory.Write8(0x0203B098, 0); // DisableInterrupts' gate: off
        int waits = 0, interrupts = 0;
        Recomp.JumpTable.Register(0x08F00100, _ =>
        {
            interrupts++;
            Memory.Write16(0x04000202, 1 << 12);
            Keypad.SetPressed([]);
        });
        Memory.Write32(Interrupts.HandlerAddress, 0x08F00101);
        Video.WaitForHost = () =>
        {
            Assert.True(++waits < 2, "the sleep did not end on the wake keys");
            Keypad.SetPressed([Buttons.Select, Buttons.R, Buttons.L]);
        };
        try
        {
            var ctx = new RecompContext { R13 = Game.StackPointer, R14 = 0x08001235 };
            Funcs.sub_800BB44(ctx);
            Assert.Equal(1, interrupts);
            Assert.Equal(0, Memory.Read16(0x04000132));
            Assert.Equal(Game.StackPointer, ctx.R13);
        }
        finally
        {
            Video.WaitForHost = null;
            Keypad.SetPressed([]);
            Scheduler.Reset();
        }
    }

    [Fact]
    public void ABulkThrownItemKeepsItsCount()
    {
        // BulkItemToItem (ItemIdToItem.cs): item 5 has category 0 in the table whose address is at
        // 0x020389A4 (entry 5 * 32, category at +0xC), so IsThrownItem gives 1. A thrown item keeps
        // the stored count 9, as ItemToBulkItem stores it; byte 0 becomes 1 and byte 2 the id.
        Memory.Write32(0x020389A4, 0x02010000);
        Memory.Write8(0x02010000 + 5 * 32 + 0xC, 0);
        Memory.Write8(0x02001100, 5);
        Memory.Write8(0x02001101, 9);
        var ctx = new RecompContext { R0 = 0x02001000, R1 = 0x02001100, R13 = Game.StackPointer, R14 = 0x08001235 };
        Funcs.BulkItemToItem(ctx);
        Assert.Equal(1, Memory.Read8(0x02001000));
        Assert.Equal(9, Memory.Read8(0x02001001));
        Assert.Equal(5, Memory.Read8(0x02001002));
    }

    [Fact]
    public void ARecordWithBitThirtyOneClearStillStepsToTheNextRecord()
    {
        // sub_8004D40 (sub_8004D40.cs): two 24-byte records. Record 0's flag word (offset 0) has
        // bit 31 clear, so it is passed over; record 1's has bit 31 set and bit 29 clear, so the
        // scan must stop there and return 0. Only a pointer that steps 24 past record 0 reaches it.
        var ctx = new RecompContext { R0 = 0x02002000, R1 = 2, R13 = Game.StackPointer, R14 = 0x08001235 };
        Memory.Write32(0x02002000, 0x00000000);
        Memory.Write32(0x02002018, 0x80000000);
        Funcs.sub_8004D40(ctx);
        Assert.Equal(0u, ctx.R0);
        Assert.Equal(Game.StackPointer, ctx.R13);
    }

    [Fact]
    public void QueueNextFriendRescueStatePopsTheFrameItPushed()
    {
        // QueueNextFriendRescueState (sub_8035300.cs): PUSH {R4,LR} and SUB SP,#4 make a 12-byte
        // frame, so ADD SP,#4, POP {R4} and POP {PC} must end at the entry SP with the pushed R14.
        // A nonzero word at 0x0202E744 (33744708) makes sub_80144A4 return nonzero, so no state is
        // set. The word just above the frame also holds the return address, so a pop from one word
        // too high still returns and shows as an SP 4 bytes too high.
        var ctx = new RecompContext { R0 = 6, R4 = 0x1234, R13 = Game.StackPointer, R14 = 0x08001235 };
        Memory.Write32(0x0202E744, 1);
        Memory.Write32(Game.StackPointer, 0x08001235);
        Funcs.QueueNextFriendRescueState(ctx);
        Assert.Equal(Game.StackPointer, ctx.R13);
        Assert.Equal(0x08001235u, ctx.R0);
        Assert.Equal(0x1234u, ctx.R4);
    }

    [Fact]
    public void TheNeighbourBelowIsCountedForATileRightOfColumnTwentyNine()
    {
        // sub_804B534 (sub_804B534.cs): the (x, y + 1) neighbour is read when y <= 29, like the
        // (x + 1, y) one when x <= 53. Tile (40, 5) has byte 9 = 0xFF and low bits 1; three of its
        // four neighbours (left, right, below) have low bits 1, so the count is 3 and 8 is ORed in
        // after bit 2 (4) is cleared: 0x0005 becomes 0x0009. Tiles come from the pointer table at
        // [0x0203B418] + 0xE8C0 + y * 224 + x * 4, as GetTile reads it.
        const uint dungeon = 0x02000000, tiles = 0x02020000;
        Memory.Write32(0x0203B418, dungeon);
        (uint x, uint y, ushort flags)[] cells = [(40, 5, 0x0005), (39, 5, 1), (41, 5, 1), (40, 6, 1), (40, 4, 0)];
        for (uint i = 0; i < cells.Length; i++)
        {
            uint tile = tiles + i * 0x20;
            Memory.Write32(dungeon + 0xE8C0 + cells[i].y * 224 + cells[i].x * 4, tile);
            Memory.Write16(tile, cells[i].flags);
            Memory.Write8(tile + 9, i == 0 ? (byte)0xFF : (byte)0);
        }
        var ctx = new RecompContext { R0 = 40, R1 = 5, R2 = 41, R3 = 6, R13 = Game.StackPointer, R14 = 0x08001235 };
        Funcs.sub_804B534(ctx);
        Assert.Equal((ushort)0x0009, Memory.Read16(tiles));
        Assert.Equal(Game.StackPointer, ctx.R13);
    }

    [Fact]
    public void ABodySizeOfThreeOrLessMakesSub8056564ReturnMinusOne()
    {
        // sub_8056564 (sub_8056564.cs): the status byte at [0x0203B418] + 0x1820A is 0, so the body
        // size is read: GetBodySize takes the halfword at [R0 + 0x70] + 4 (species 1) and returns
        // byte 9 of entry 1 (72 bytes each) of the table at [0x0202F3E0], here 2. "cmp r0,#0x3;
        // bls" sends sizes 0..3 to the shared exit that sets R0 = -1 and restores R8, R9 and SP.
        var ctx = new RecompContext { R0 = 0x02001000, R1 = 0x02001200, R2 = 0x02001300, R3 = 0, R8 = 0x11, R9 = 0x22, R13 = Game.StackPointer, R14 = 0x08001235 };
        Memory.Write32(0x02001070, 0x02001100);
        Memory.Write16(0x02001104, 1);
        Memory.Write32(0x0203B418, 0x02010000);
        Memory.Write8(0x0202820A, 0);
        Memory.Write32(0x0202F3E0, 0x02020000);
        Memory.Write8(0x02020051, 2);
        Funcs.sub_8056564(ctx);
        Assert.Equal(0xFFFFFFFFu, ctx.R0);
        Assert.Equal(Game.StackPointer, ctx.R13);
        Assert.Equal(0x11u, ctx.R8);
        Assert.Equal(0x22u, ctx.R9);
    }

    [Fact]
    public void AConfirmedMenuThatSub8037A48TurnsDownStillCleansUp()
    {
        // sub_8037B28 (sub_8037B28.cs): sub_800D33C gives 2, sub_800D600 a nonzero byte and
        // sub_8037A48 one too, so the routine returns 0. Like every other exit it first calls
        // sub_800D520 and sub_800D510 once each.
        // Recorded as the hooks' first values, so that the end sets them back.
        ModManager.ApplyPatches(typeof(Funcs.Patches));
        int cleanups = 0;
        Action<RecompContext> returns(uint r0) => c => c.R0 = r0;
        Funcs.Patches.sub_800D414 = Funcs.Patches.strcpy = Funcs.Patches.sub_800D59C = Funcs.Patches.sub_80373C4 = Funcs.Patches.sub_800D570 =
            Funcs.Patches.GetMenuInput = returns(0);
        Funcs.Patches.sub_800D33C = returns(2);
        Funcs.Patches.sub_800D600 = Funcs.Patches.sub_8037A48 = returns(1);
        Funcs.Patches.sub_800D520 = Funcs.Patches.sub_800D510 = _ => cleanups++;
        try
        {
            var ctx = new RecompContext { R0 = 7, R13 = Game.StackPointer, R14 = 0x08001235 };
            Funcs.sub_8037B28(ctx);
            Assert.Equal(0u, ctx.R0);
            Assert.Equal(2, cleanups);
            Assert.Equal(Game.StackPointer, ctx.R13);
        }
        finally
        {
            ModManager.ApplyPatches(typeof(Funcs.Patches));
        }
    }
}
