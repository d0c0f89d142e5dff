/*
 * Stand-in for the native motion driver AdvMotApi_Map.DLL of the 4-axis motion module, built with
 * gcc under that very file name so that Mono loads it from the assembly's folder. Only the
 * functions the program calls are here. Every device number opens one device of four axes and one
 * group. Properties are kept per handle and read back; moves finish at once, continuous motion
 * runs at the axis's high velocity until a stop, servo-on sets motion IO bit 14, homing zeroes
 * the position, and an enabled software limit stops an axis at its limit in error stop.
 *
 * Path files (written by PathEditorCE) hold an int count, four bytes of padding, then count + 1
 * segments of 56 bytes: byte command, byte mode, 6 bytes padding, double FH, double FL, int arc
 * centre[3], int line/arc end[3], 4 bytes padding. The command codes are the positions in
 * PathEditorCE's command list:
 */
enum PathCommand { PATH_END = 0, PATH_LINE = 1, PATH_ARC_CW = 2, PATH_ARC_CCW = 3 };
/* The mode byte is MOVEMENT_MODE: 0 relative, 1 absolute. */

#include <math.h>
#include <stdio.h>
#include <string.h>
#include <time.h>

typedef unsigned int U32;
typedef unsigned short U16;

#define SUCCESS 0u
#define InvalidHandle 0x80000005u
#define InvalidInputParam 0x80000009u
#define PropertyIDNotSupport 0x8000000au
#define InvalidAxState 0x80000029u
#define AxInGpNotFound 0x80000030u
#define AxCannotIntoGp 0x80000032u
#define InvalidGpState 0x80000040u
#define OpenFileFailed 0x80000041u
#define InvalidPathCnt 0x80000042u
#define InvalidPathHandle 0x80000043u
#define SLmtPExceeded 0x80002002u
#define SLmtNExceeded 0x80002003u

enum { STA_AX_READY = 1, STA_AX_ERROR_STOP = 3, STA_AX_CONTI_MOT = 6 };
enum { STA_Gp_Disable = 0, STA_Gp_Ready = 1, STA_Gp_ErrorStop = 3 };

#define AXES 4
#define PROPS 1000
#define MAX_SEGMENTS 600
#define DEV_HANDLE 0xD000u
#define AX_HANDLE 0xA000u
#define GP_HANDLE 0xB000u
#define PATH_HANDLE 0xC000u

#define PAR_AxVelHigh 402
#define CFG_AxSwMelEnable 577
#define CFG_AxSwPelEnable 578
#define CFG_AxSwMelValue 581
#define CFG_AxSwPelValue 582

typedef struct {
    unsigned char value[PROPS][8];
    U32 lastError;
} Props;

typedef struct {
    Props p;
    int open;
    U32 state, io;
    double cmd, actual, velocity;
    struct timespec since;
} Axis;

typedef struct {
    unsigned char cmd, mode;
    int center[3], end[3];
} Segment;

static Props device;
static int deviceOpen;
static Axis axes[AXES];
static Props group;
static int members[AXES], memberCount;
static Segment path[MAX_SEGMENTS];
static int pathCount, pathLoaded;

static Props *props(U32 handle)
{
    if (handle == DEV_HANDLE && deviceOpen) return &device;
    if (handle >= AX_HANDLE && handle < AX_HANDLE + AXES && axes[handle - AX_HANDLE].open) return &axes[handle - AX_HANDLE].p;
    if (handle == GP_HANDLE && memberCount > 0) return &group;
    return 0;
}

static Axis *axis(U32 handle)
{
    if (handle >= AX_HANDLE && handle < AX_HANDLE + AXES && axes[handle - AX_HANDLE].open) return &axes[handle - AX_HANDLE];
    return 0;
}

static U32 uprop(Props *p, int id) { U32 v; memcpy(&v, p->value[id], 4); return v; }
static int iprop(Props *p, int id) { int v; memcpy(&v, p->value[id], 4); return v; }
static double dprop(Props *p, int id) { double v; memcpy(&v, p->value[id], 8); return v; }

static U32 fail(Props *p, U32 code) { if (p) p->lastError = code; return code; }

static double seconds(struct timespec *since)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (now.tv_sec - since->tv_sec) + (now.tv_nsec - since->tv_nsec) / 1e9;
}

/* Brings a continuously moving axis up to date, then stops it at an enabled software limit. */
static void update(Axis *a)
{
    double target;
    if (a->state == STA_AX_CONTI_MOT) {
        double moved = a->velocity * seconds(&a->since);
        clock_gettime(CLOCK_MONOTONIC, &a->since);
        a->cmd += moved;
        a->actual += moved;
    }
    target = a->cmd;
    if (uprop(&a->p, CFG_AxSwPelEnable) && target > iprop(&a->p, CFG_AxSwPelValue)) {
        a->cmd = a->actual = iprop(&a->p, CFG_AxSwPelValue);
        a->io |= 1u << 16;
        a->p.lastError = SLmtPExceeded;
    } else if (uprop(&a->p, CFG_AxSwMelEnable) && target < iprop(&a->p, CFG_AxSwMelValue)) {
        a->cmd = a->actual = iprop(&a->p, CFG_AxSwMelValue);
        a->io |= 1u << 17;
        a->p.lastError = SLmtNExceeded;
    } else {
        return;
    }
    a->state = STA_AX_ERROR_STOP;
    a->velocity = 0;
}

static U32 moveTo(Axis *a, double position)
{
    if (a->state != STA_AX_READY) return fail(&a->p, InvalidAxState);
    a->cmd = a->actual = position;
    update(a);
    return a->state == STA_AX_READY ? SUCCESS : a->p.lastError;
}

/* Device */
U32 mAcm_DevOpen(U32 DeviceNumber, U32 *DeviceHandle)
{
    if (!deviceOpen) {
        memset(&device, 0, sizeof device);
        U32 count = AXES;
        memcpy(device.value[1], &count, 4); /* FT_DevAxesCount */
        deviceOpen = 1;
    }
    *DeviceHandle = DEV_HANDLE;
    return SUCCESS;
}

U32 mAcm_DevClose(U32 *DeviceHandle)
{
    if (*DeviceHandle != DEV_HANDLE || !deviceOpen) return InvalidHandle;
    deviceOpen = 0;
    *DeviceHandle = 0;
    return SUCCESS;
}

U32 mAcm_GetProperty(U32 Handle, U32 PropertyID, void *Buffer, U32 *BufferLength)
{
    Props *p = props(Handle);
    Axis *a = axis(Handle);
    if (!p) return InvalidHandle;
    if (PropertyID >= PROPS || *BufferLength > 8) return fail(p, PropertyIDNotSupport);
    if (a) update(a);
    memcpy(Buffer, p->value[PropertyID], *BufferLength);
    return SUCCESS;
}

U32 mAcm_SetProperty(U32 Handle, U32 PropertyID, void *Buffer, U32 BufferLength)
{
    Props *p = props(Handle);
    if (!p) return InvalidHandle;
    if (PropertyID >= PROPS || BufferLength > 8) return fail(p, PropertyIDNotSupport);
    memset(p->value[PropertyID], 0, 8);
    memcpy(p->value[PropertyID], Buffer, BufferLength);
    return SUCCESS;
}

U32 mAcm_GetLastError(U32 Handle, U32 *Error)
{
    Props *p = props(Handle);
    if (!p) return InvalidHandle;
    *Error = p->lastError;
    return SUCCESS;
}

/* Axis */
U32 mAcm_AxOpen(U32 DeviceHandle, U16 PhyAxis, U32 *AxisHandle)
{
    if (DeviceHandle != DEV_HANDLE || !deviceOpen) return InvalidHandle;
    if (PhyAxis >= AXES) return InvalidInputParam;
    if (!axes[PhyAxis].open) {
        memset(&axes[PhyAxis], 0, sizeof(Axis));
        axes[PhyAxis].open = 1;
        axes[PhyAxis].state = STA_AX_READY;
    }
    *AxisHandle = AX_HANDLE + PhyAxis;
    return SUCCESS;
}

U32 mAcm_AxClose(U32 *AxisHandle)
{
    Axis *a = axis(*AxisHandle);
    if (!a) return InvalidHandle;
    a->open = 0;
    *AxisHandle = 0;
    return SUCCESS;
}

U32 mAcm_AxSetSvOn(U32 AxisHandle, U32 OnOff)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    if (OnOff > 1) return fail(&a->p, 0x8000002bu);
    if (OnOff) a->io |= 1u << 14; else a->io &= ~(1u << 14);
    return SUCCESS;
}

U32 mAcm_AxMoveRel(U32 AxisHandle, double *Distance)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    return moveTo(a, a->cmd + *Distance);
}

U32 mAcm_AxMoveAbs(U32 AxisHandle, double *Position)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    return moveTo(a, *Position);
}

U32 mAcm_AxMoveVel(U32 AxisHandle, U16 Direction)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    if (a->state != STA_AX_READY) return fail(&a->p, InvalidAxState);
    if (Direction > 1) return fail(&a->p, InvalidInputParam);
    a->velocity = Direction == 0 ? dprop(&a->p, PAR_AxVelHigh) : -dprop(&a->p, PAR_AxVelHigh);
    a->state = STA_AX_CONTI_MOT;
    clock_gettime(CLOCK_MONOTONIC, &a->since);
    return SUCCESS;
}

U32 mAcm_AxStopDec(U32 AxisHandle)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    if (a->state == STA_AX_CONTI_MOT) a->state = STA_AX_READY;
    a->velocity = 0;
    return SUCCESS;
}

U32 mAcm_AxHome(U32 AxisHandle, U32 DirMode)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    if (DirMode > 3) return fail(&a->p, InvalidInputParam);
    if (a->state != STA_AX_READY) return fail(&a->p, InvalidAxState);
    a->cmd = a->actual = 0;
    return SUCCESS;
}

U32 mAcm_AxResetError(U32 AxisHandle)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    if (a->state == STA_AX_ERROR_STOP) a->state = STA_AX_READY;
    a->io &= ~(3u << 16);
    a->p.lastError = SUCCESS;
    return SUCCESS;
}

U32 mAcm_AxGetState(U32 AxisHandle, U16 *State)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    *State = (U16)a->state;
    return SUCCESS;
}

U32 mAcm_AxGetMotionIO(U32 AxisHandle, U32 *Status)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    *Status = a->io;
    return SUCCESS;
}

/* Bit 0 while stopped, bit 9 (running at the high velocity) while in continuous motion. */
U32 mAcm_AxGetMotionStatus(U32 AxisHandle, U32 *Status)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    *Status = a->state == STA_AX_CONTI_MOT ? 1u << 9 : 1u;
    return SUCCESS;
}

U32 mAcm_AxGetCmdPosition(U32 AxisHandle, double *Position)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    *Position = a->cmd;
    return SUCCESS;
}

U32 mAcm_AxSetCmdPosition(U32 AxisHandle, double *Position)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    a->cmd = *Position;
    return SUCCESS;
}

U32 mAcm_AxGetActualPosition(U32 AxisHandle, double *Position)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    *Position = a->actual;
    return SUCCESS;
}

U32 mAcm_AxSetActualPosition(U32 AxisHandle, double *Position)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    a->actual = *Position;
    return SUCCESS;
}

U32 mAcm_AxGetCmdVelocity(U32 AxisHandle, double *Velocity)
{
    Axis *a = axis(AxisHandle);
    if (!a) return InvalidHandle;
    update(a);
    *Velocity = a->velocity;
    return SUCCESS;
}

/* Group: the first axis added makes the group and gives its handle back. */
U32 mAcm_GpAddAxis(U32 *GroupHandle, U32 AxisHandle)
{
    int i, n;
    if (!axis(AxisHandle)) return InvalidHandle;
    if (*GroupHandle != 0 && *GroupHandle != GP_HANDLE) return InvalidHandle;
    n = AxisHandle - AX_HANDLE;
    for (i = 0; i < memberCount; i++)
        if (members[i] == n) return fail(&group, AxCannotIntoGp);
    if (memberCount == 0) memset(&group, 0, sizeof group);
    members[memberCount++] = n;
    *GroupHandle = GP_HANDLE;
    return SUCCESS;
}

U32 mAcm_GpRemAxis(U32 GroupHandle, U32 AxisHandle)
{
    int i, n = AxisHandle - AX_HANDLE;
    if (!props(GroupHandle) || GroupHandle != GP_HANDLE) return InvalidHandle;
    for (i = 0; i < memberCount; i++) {
        if (members[i] == n) {
            memmove(&members[i], &members[i + 1], (memberCount - i - 1) * sizeof(int));
            memberCount--;
            return SUCCESS;
        }
    }
    return fail(&group, AxInGpNotFound);
}

U32 mAcm_GpClose(U32 *GroupHandle)
{
    if (*GroupHandle != GP_HANDLE) return InvalidHandle;
    memberCount = 0;
    *GroupHandle = 0;
    return SUCCESS;
}

static U32 groupState(void)
{
    int i;
    if (memberCount == 0) return STA_Gp_Disable;
    for (i = 0; i < memberCount; i++) {
        update(&axes[members[i]]);
        if (axes[members[i]].state == STA_AX_ERROR_STOP) return STA_Gp_ErrorStop;
        if (axes[members[i]].state != STA_AX_READY) return 5; /* STA_GP_AX_MOTION */
    }
    return STA_Gp_Ready;
}

U32 mAcm_GpGetState(U32 GroupHandle, U16 *GroupState)
{
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    *GroupState = (U16)groupState();
    return SUCCESS;
}

U32 mAcm_GpResetError(U32 GroupHandle)
{
    int i;
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    for (i = 0; i < memberCount; i++) mAcm_AxResetError(AX_HANDLE + members[i]);
    group.lastError = SUCCESS;
    return SUCCESS;
}

U32 mAcm_GpStopDec(U32 GroupHandle)
{
    int i;
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    for (i = 0; i < memberCount; i++) mAcm_AxStopDec(AX_HANDLE + members[i]);
    return SUCCESS;
}

/* Moves the first count members to their ends, each relative to where it stands or absolute. */
static U32 groupMove(const int *ends, U32 count, int relative)
{
    U32 i, ret = SUCCESS;
    if (groupState() != STA_Gp_Ready) return fail(&group, InvalidGpState);
    if (count == 0 || count > (U32)memberCount) return fail(&group, InvalidInputParam);
    for (i = 0; i < count; i++) {
        Axis *a = &axes[members[i]];
        U32 r = moveTo(a, relative ? a->cmd + ends[i] : ends[i]);
        if (r != SUCCESS) ret = r;
    }
    return ret == SUCCESS ? SUCCESS : fail(&group, ret);
}

U32 mAcm_GpMoveLinearRel(U32 GroupHandle, int *DistanceArray, U32 *ArrayElements)
{
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    return groupMove(DistanceArray, *ArrayElements, 1);
}

U32 mAcm_GpMoveLinearAbs(U32 GroupHandle, int *PositionArray, U32 *ArrayElements)
{
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    return groupMove(PositionArray, *ArrayElements, 0);
}

/* An arc moves the first two members; the move ends at the end point, whatever the centre. */
U32 mAcm_GpMoveCircularRel(U32 GroupHandle, int *CenterArray, int *EndArray, U32 *ArrayElements, short Direction)
{
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    if (*ArrayElements != 2 || Direction < 0 || Direction > 1) return fail(&group, InvalidInputParam);
    return groupMove(EndArray, 2, 1);
}

U32 mAcm_GpMoveCircularAbs(U32 GroupHandle, int *CenterArray, int *EndArray, U32 *ArrayElements, short Direction)
{
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    if (*ArrayElements != 2 || Direction < 0 || Direction > 1) return fail(&group, InvalidInputParam);
    return groupMove(EndArray, 2, 0);
}

U32 mAcm_GpLoadPath(U32 GroupHandle, const char *FilePath, U32 *PathHandle, U32 *TotalCount)
{
    unsigned char buf[56];
    int count, pad, i;
    FILE *f;
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    f = fopen(FilePath, "rb");
    if (!f) return fail(&group, OpenFileFailed);
    if (fread(&count, 4, 1, f) != 1 || fread(&pad, 4, 1, f) != 1 || count < 1 || count >= MAX_SEGMENTS) {
        fclose(f);
        return fail(&group, InvalidPathCnt);
    }
    for (i = 0; i < count && fread(buf, 56, 1, f) == 1; i++) {
        path[i].cmd = buf[0];
        path[i].mode = buf[1];
        memcpy(path[i].center, buf + 24, 12);
        memcpy(path[i].end, buf + 36, 12);
    }
    fclose(f);
    if (i < count) return fail(&group, InvalidPathCnt);
    pathCount = count;
    pathLoaded = 1;
    *PathHandle = PATH_HANDLE;
    *TotalCount = count;
    return SUCCESS;
}

U32 mAcm_GpMovePath(U32 GroupHandle, U32 PathHandle)
{
    int i;
    U32 ret;
    if (GroupHandle != GP_HANDLE || memberCount == 0) return InvalidHandle;
    if (PathHandle != PATH_HANDLE || !pathLoaded) return fail(&group, InvalidPathHandle);
    for (i = 0; i < pathCount && path[i].cmd != PATH_END; i++) {
        if (path[i].cmd == PATH_LINE)
            ret = groupMove(path[i].end, memberCount < 3 ? memberCount : 3, path[i].mode == 0);
        else if (path[i].cmd == PATH_ARC_CW || path[i].cmd == PATH_ARC_CCW)
            ret = groupMove(path[i].end, 2, path[i].mode == 0);
        else
            ret = fail(&group, InvalidInputParam);
        if (ret != SUCCESS) return ret;
    }
    return SUCCESS;
}

U32 mAcm_GpUnloadPath(U32 GroupHandle, U32 *PathHandle)
{
    if (*PathHandle != PATH_HANDLE || !pathLoaded) return InvalidPathHandle;
    pathLoaded = 0;
    *PathHandle = 0;
    return SUCCESS;
}
