/*
 * Stand-in for the NVIDIA driver's NVAPI library (nvapi64.dll), for machines without an NVIDIA
 * card. Built by the project's build as libnvapi64.so, which Mono loads for "nvapi64.dll".
 *
 * Like the driver's library it exports only nvapi_QueryInterface, which hands out each function by
 * its NVAPI ID. It stands for one NVIDIA adapter driving one display, and holds the state that the
 * functions act on: whether NVAPI was initialised, driver-settings sessions with the profiles,
 * applications and settings they hold (saved settings last as long as the process), the stereo
 * switch, driver mode and registry profile values, and stereo handles with their state. Every
 * function checks its arguments and handles and answers with the driver's status codes.
 */
#include <stdint.h>
#include <string.h>

typedef int32_t Status;
typedef uint16_t u16;

enum
{
    NVAPI_OK = 0, NVAPI_API_NOT_INITIALIZED = -4, NVAPI_INVALID_ARGUMENT = -5, NVAPI_END_ENUMERATION = -7,
    NVAPI_INVALID_HANDLE = -8, NVAPI_INCOMPATIBLE_STRUCT_VERSION = -9, NVAPI_INVALID_POINTER = -14,
    NVAPI_NOT_SUPPORTED = -104, NVAPI_OUT_OF_MEMORY = -130, NVAPI_STEREO_REGISTRY_ACCESS_FAILED = -141,
    NVAPI_STEREO_REGISTRY_PROFILE_TYPE_NOT_SUPPORTED = -142, NVAPI_STEREO_REGISTRY_VALUE_NOT_SUPPORTED = -143,
    NVAPI_STEREO_NOT_ENABLED = -144, NVAPI_STEREO_NOT_TURNED_ON = -145, NVAPI_STEREO_PARAMETER_OUT_OF_RANGE = -147,
    NVAPI_STEREO_FRUSTUM_ADJUST_MODE_NOT_SUPPORTED = -148, NVAPI_SET_NOT_ALLOWED = -158,
    NVAPI_SETTING_NOT_FOUND = -160, NVAPI_TOO_MANY_SETTINGS_IN_PROFILE = -162, NVAPI_PROFILE_NAME_IN_USE = -164,
    NVAPI_PROFILE_NAME_EMPTY = -165, NVAPI_EXECUTABLE_NOT_FOUND = -166, NVAPI_EXECUTABLE_ALREADY_IN_USE = -167,
    NVAPI_DATATYPE_MISMATCH = -168, NVAPI_STEREO_INIT_ACTIVATION_NOT_DONE = -193
};

#define NAME_LENGTH 2048
#define VERSION(type) ((uint32_t)(sizeof(type) | (1 << 16)))

typedef struct { uint32_t version, isPredefined; u16 appName[NAME_LENGTH], userFriendlyName[NAME_LENGTH], launcher[NAME_LENGTH]; } Application;
typedef struct { uint32_t version; u16 profileName[NAME_LENGTH]; uint32_t gpuSupport, isPredefined, numOfApps, numOfSettings; } ProfileInfo;
typedef struct
{
    uint32_t version; u16 settingName[NAME_LENGTH];
    uint32_t settingId, settingType, settingLocation, isCurrentPredefined, isPredefinedValid;
    uint32_t predefinedValue; uint8_t predefinedRest[4096];
    uint32_t currentValue; uint8_t currentRest[4096];
} Setting;

/* ---- driver settings ---- */

#define MAX_PROFILES 16
#define MAX_APPS 4
#define MAX_SETTINGS 8
#define STORED_NAME 260

typedef struct
{
    int used, appCount, settingCount;
    u16 name[STORED_NAME];
    u16 apps[MAX_APPS][STORED_NAME];
    uint32_t settingIds[MAX_SETTINGS], settingValues[MAX_SETTINGS];
} Profile;

typedef struct { Profile profiles[MAX_PROFILES]; } Store;
typedef struct { int open; Store store; } Session;

static int initialized, display;
static Store saved;
static Session sessions[4];

static void copy_name(u16 *to, const u16 *from, int size)
{
    int i = 0;
    for (; i < size - 1 && from[i]; i++) to[i] = from[i];
    to[i] = 0;
}

static int same_name(const u16 *a, const u16 *b)
{
    for (;; a++, b++)
    {
        u16 x = (*a >= 'A' && *a <= 'Z') ? *a + 32 : *a, y = (*b >= 'A' && *b <= 'Z') ? *b + 32 : *b;
        if (x != y) return 0;
        if (!x) return 1;
    }
}

static Session *session_of(void *handle)
{
    for (int i = 0; i < 4; i++)
        if (handle == &sessions[i] && sessions[i].open) return &sessions[i];
    return NULL;
}

static Profile *profile_of(Session *session, void *handle)
{
    for (int i = 0; i < MAX_PROFILES; i++)
        if (handle == &session->store.profiles[i] && session->store.profiles[i].used) return &session->store.profiles[i];
    return NULL;
}

static Profile *profile_with_app(Store *store, const u16 *app)
{
    for (int i = 0; i < MAX_PROFILES; i++)
        for (int j = 0; store->profiles[i].used && j < store->profiles[i].appCount; j++)
            if (same_name(store->profiles[i].apps[j], app)) return &store->profiles[i];
    return NULL;
}

static Status Initialize(void) { initialized = 1; return NVAPI_OK; }

#define NEED_INIT if (!initialized) return NVAPI_API_NOT_INITIALIZED
#define NEED_SESSION Session *s = session_of(session); if (!s) return NVAPI_INVALID_HANDLE

static Status EnumNvidiaDisplayHandle(uint32_t index, void **handle)
{
    NEED_INIT;
    if (!handle) return NVAPI_INVALID_ARGUMENT;
    if (index > 0) return NVAPI_END_ENUMERATION;
    *handle = &display;
    return NVAPI_OK;
}

static Status GetAssociatedNvidiaDisplayName(void *handle, char *name)
{
    NEED_INIT;
    if (handle != &display) return NVAPI_INVALID_HANDLE;
    if (!name) return NVAPI_INVALID_ARGUMENT;
    strcpy(name, "\\\\.\\DISPLAY1");
    return NVAPI_OK;
}

static Status CreateSession(void **session)
{
    NEED_INIT;
    if (!session) return NVAPI_INVALID_ARGUMENT;
    for (int i = 0; i < 4; i++)
        if (!sessions[i].open)
        {
            memset(&sessions[i], 0, sizeof(Session));
            sessions[i].open = 1;
            *session = &sessions[i];
            return NVAPI_OK;
        }
    return NVAPI_OUT_OF_MEMORY;
}

static Status DestroySession(void *session) { NEED_INIT; NEED_SESSION; s->open = 0; return NVAPI_OK; }
static Status LoadSettings(void *session) { NEED_INIT; NEED_SESSION; s->store = saved; return NVAPI_OK; }
static Status SaveSettings(void *session) { NEED_INIT; NEED_SESSION; saved = s->store; return NVAPI_OK; }

static Status FindApplicationByName(void *session, const u16 *appName, void **profile, Application *app)
{
    NEED_INIT; NEED_SESSION;
    if (!appName || !profile || !app) return NVAPI_INVALID_ARGUMENT;
    if (app->version != VERSION(Application)) return NVAPI_INCOMPATIBLE_STRUCT_VERSION;
    Profile *p = profile_with_app(&s->store, appName);
    if (!p) return NVAPI_EXECUTABLE_NOT_FOUND;
    memset(app, 0, sizeof(Application));
    app->version = VERSION(Application);
    copy_name(app->appName, appName, NAME_LENGTH);
    *profile = p;
    return NVAPI_OK;
}

static Status CreateProfile(void *session, ProfileInfo *info, void **profile)
{
    NEED_INIT; NEED_SESSION;
    if (!info || !profile) return NVAPI_INVALID_ARGUMENT;
    if (info->version != VERSION(ProfileInfo)) return NVAPI_INCOMPATIBLE_STRUCT_VERSION;
    if (!info->profileName[0]) return NVAPI_PROFILE_NAME_EMPTY;
    Profile *free_profile = NULL;
    for (int i = 0; i < MAX_PROFILES; i++)
    {
        Profile *p = &s->store.profiles[i];
        if (p->used && same_name(p->name, info->profileName)) return NVAPI_PROFILE_NAME_IN_USE;
        if (!p->used && !free_profile) free_profile = p;
    }
    if (!free_profile) return NVAPI_OUT_OF_MEMORY;
    memset(free_profile, 0, sizeof(Profile));
    free_profile->used = 1;
    copy_name(free_profile->name, info->profileName, STORED_NAME);
    *profile = free_profile;
    return NVAPI_OK;
}

static Status CreateApplication(void *session, void *profile, Application *app)
{
    NEED_INIT; NEED_SESSION;
    Profile *p = profile_of(s, profile);
    if (!p) return NVAPI_INVALID_HANDLE;
    if (!app || !app->appName[0]) return NVAPI_INVALID_ARGUMENT;
    if (app->version != VERSION(Application)) return NVAPI_INCOMPATIBLE_STRUCT_VERSION;
    if (profile_with_app(&s->store, app->appName)) return NVAPI_EXECUTABLE_ALREADY_IN_USE;
    if (p->appCount == MAX_APPS) return NVAPI_OUT_OF_MEMORY;
    copy_name(p->apps[p->appCount++], app->appName, STORED_NAME);
    return NVAPI_OK;
}

static Status GetSetting(void *session, void *profile, uint32_t id, Setting *setting)
{
    NEED_INIT; NEED_SESSION;
    Profile *p = profile_of(s, profile);
    if (!p) return NVAPI_INVALID_HANDLE;
    if (!setting) return NVAPI_INVALID_ARGUMENT;
    if (setting->version != VERSION(Setting)) return NVAPI_INCOMPATIBLE_STRUCT_VERSION;
    for (int i = 0; i < p->settingCount; i++)
        if (p->settingIds[i] == id)
        {
            memset(setting, 0, sizeof(Setting));
            setting->version = VERSION(Setting);
            setting->settingId = id;
            setting->currentValue = p->settingValues[i];
            return NVAPI_OK;
        }
    return NVAPI_SETTING_NOT_FOUND;
}

static Status SetSetting(void *session, void *profile, Setting *setting)
{
    NEED_INIT; NEED_SESSION;
    Profile *p = profile_of(s, profile);
    if (!p) return NVAPI_INVALID_HANDLE;
    if (!setting) return NVAPI_INVALID_ARGUMENT;
    if (setting->version != VERSION(Setting)) return NVAPI_INCOMPATIBLE_STRUCT_VERSION;
    if (setting->settingType != 0) return NVAPI_DATATYPE_MISMATCH;  /* only DWORD settings are held */
    int i = 0;
    while (i < p->settingCount && p->settingIds[i] != setting->settingId) i++;
    if (i == MAX_SETTINGS) return NVAPI_TOO_MANY_SETTINGS_IN_PROFILE;
    if (i == p->settingCount) p->settingCount++;
    p->settingIds[i] = setting->settingId;
    p->settingValues[i] = setting->currentValue;
    return NVAPI_OK;
}

/* ---- stereo ---- */

typedef struct
{
    int used, activated, delayed, activationPending, frustumMode, eye, surfaceMode, reverseBlit, captures;
    float separation, convergence;
    uint64_t window, message;
} Stereo;

static int stereoEnabled, driverMode;
static int registryKeys[3], registryHasValue[3][2];
static uint32_t registryValues[3][2];
static Stereo stereos[8];

static Stereo *stereo_of(void *handle)
{
    for (int i = 0; i < 8; i++)
        if (handle == &stereos[i] && stereos[i].used) return &stereos[i];
    return NULL;
}

#define NEED_STEREO NEED_INIT; Stereo *h = stereo_of(handle); if (!h) return NVAPI_INVALID_HANDLE
#define NEED_ACTIVE NEED_STEREO; if (!h->activated) return NVAPI_STEREO_NOT_TURNED_ON

static Status Stereo_Enable(void) { NEED_INIT; stereoEnabled = 1; return NVAPI_OK; }
static Status Stereo_Disable(void) { NEED_INIT; stereoEnabled = 0; return NVAPI_OK; }

static Status Stereo_CreateHandleFromIUnknown(void *device, void **handle)
{
    NEED_INIT;
    if (!device) return NVAPI_INVALID_ARGUMENT;
    if (!handle) return NVAPI_INVALID_POINTER;
    if (!stereoEnabled) return NVAPI_STEREO_NOT_ENABLED;
    for (int i = 0; i < 8; i++)
        if (!stereos[i].used)
        {
            memset(&stereos[i], 0, sizeof(Stereo));
            stereos[i].used = 1;
            stereos[i].separation = 15;
            stereos[i].convergence = 1;
            stereos[i].eye = 3;
            *handle = &stereos[i];
            return NVAPI_OK;
        }
    return NVAPI_OUT_OF_MEMORY;
}

static Status Stereo_DestroyHandle(void *handle) { NEED_STEREO; h->used = 0; return NVAPI_OK; }

static Status Stereo_Activate(void *handle)
{
    NEED_STEREO;
    if (!stereoEnabled) return NVAPI_STEREO_NOT_ENABLED;
    if (h->delayed) h->activationPending = 1;
    else h->activated = 1;
    return NVAPI_OK;
}

static Status Stereo_Deactivate(void *handle) { NEED_STEREO; h->activated = h->activationPending = 0; return NVAPI_OK; }

static Status Stereo_InitActivation(void *handle, int flags)
{
    NEED_STEREO;
    if (flags != 0 && flags != 1) return NVAPI_INVALID_ARGUMENT;
    h->delayed = flags;
    return NVAPI_OK;
}

static Status Stereo_Trigger_Activation(void *handle)
{
    NEED_STEREO;
    if (!h->delayed) return NVAPI_STEREO_INIT_ACTIVATION_NOT_DONE;
    if (h->activationPending) h->activated = 1;
    h->activationPending = 0;
    return NVAPI_OK;
}

static Status set_separation(Stereo *h, float value)
{
    if (value < 0 || value > 100) return NVAPI_STEREO_PARAMETER_OUT_OF_RANGE;
    h->separation = value;
    return NVAPI_OK;
}

static Status Stereo_SetSeparation(void *handle, float value) { NEED_ACTIVE; return set_separation(h, value); }
static Status Stereo_DecreaseSeparation(void *handle) { NEED_ACTIVE; return set_separation(h, h->separation < 5 ? 0 : h->separation - 5); }
static Status Stereo_IncreaseSeparation(void *handle) { NEED_ACTIVE; return set_separation(h, h->separation > 95 ? 100 : h->separation + 5); }
static Status Stereo_SetConvergence(void *handle, float value) { NEED_ACTIVE; h->convergence = value; return NVAPI_OK; }
static Status Stereo_DecreaseConvergence(void *handle) { NEED_ACTIVE; h->convergence -= 0.1f; return NVAPI_OK; }
static Status Stereo_IncreaseConvergence(void *handle) { NEED_ACTIVE; h->convergence += 0.1f; return NVAPI_OK; }

static Status Stereo_SetFrustumAdjustMode(void *handle, int mode)
{
    NEED_ACTIVE;
    if (mode < 0 || mode > 2) return NVAPI_STEREO_FRUSTUM_ADJUST_MODE_NOT_SUPPORTED;
    h->frustumMode = mode;
    return NVAPI_OK;
}

static Status Stereo_CaptureJpegImage(void *handle, uint32_t quality)
{
    NEED_ACTIVE;
    if (quality > 100) return NVAPI_STEREO_PARAMETER_OUT_OF_RANGE;
    h->captures++;
    return NVAPI_OK;
}

static Status Stereo_CapturePngImage(void *handle) { NEED_ACTIVE; h->captures++; return NVAPI_OK; }
static Status Stereo_ReverseStereoBlitControl(void *handle, uint8_t on) { NEED_STEREO; h->reverseBlit = on != 0; return NVAPI_OK; }

static Status Stereo_SetNotificationMessage(void *handle, uint64_t window, uint64_t message)
{
    NEED_STEREO;
    h->window = window;
    h->message = message;
    return NVAPI_OK;
}

static Status Stereo_SetActiveEye(void *handle, int eye)
{
    NEED_STEREO;
    if (eye < 1 || eye > 3) return NVAPI_INVALID_ARGUMENT;
    if (driverMode != 2) return NVAPI_SET_NOT_ALLOWED;
    h->eye = eye;
    return NVAPI_OK;
}

static Status Stereo_SetDriverMode(int mode)
{
    NEED_INIT;
    if (mode != 0 && mode != 2) return NVAPI_INVALID_ARGUMENT;
    driverMode = mode;
    return NVAPI_OK;
}

static Status Stereo_SetSurfaceCreationMode(void *handle, int mode)
{
    NEED_STEREO;
    if (mode < 0 || mode > 2) return NVAPI_INVALID_ARGUMENT;
    h->surfaceMode = mode;
    return NVAPI_OK;
}

#define NEED_PROFILE_TYPE if (type < 0 || type > 2) return NVAPI_STEREO_REGISTRY_PROFILE_TYPE_NOT_SUPPORTED
#define NEED_VALUE_ID if (id < 0 || id > 1) return NVAPI_STEREO_REGISTRY_VALUE_NOT_SUPPORTED
#define NEED_KEY if (!registryKeys[type]) return NVAPI_STEREO_REGISTRY_ACCESS_FAILED

static Status Stereo_CreateConfigurationProfileRegistryKey(int type) { NEED_INIT; NEED_PROFILE_TYPE; registryKeys[type] = 1; return NVAPI_OK; }

static Status Stereo_DeleteConfigurationProfileRegistryKey(int type)
{
    NEED_INIT; NEED_PROFILE_TYPE; NEED_KEY;
    registryKeys[type] = registryHasValue[type][0] = registryHasValue[type][1] = 0;
    return NVAPI_OK;
}

static Status Stereo_SetConfigurationProfileValue(int type, int id, void *value)
{
    NEED_INIT; NEED_PROFILE_TYPE; NEED_VALUE_ID;
    if (!value) return NVAPI_INVALID_ARGUMENT;
    NEED_KEY;
    if (id == 1 && *(uint32_t *)value > 2) return NVAPI_STEREO_FRUSTUM_ADJUST_MODE_NOT_SUPPORTED;
    memcpy(&registryValues[type][id], value, sizeof(uint32_t));  /* a float convergence or a frustum mode */
    registryHasValue[type][id] = 1;
    return NVAPI_OK;
}

static Status Stereo_DeleteConfigurationProfileValue(int type, int id)
{
    NEED_INIT; NEED_PROFILE_TYPE; NEED_VALUE_ID; NEED_KEY;
    if (!registryHasValue[type][id]) return NVAPI_STEREO_REGISTRY_ACCESS_FAILED;
    registryHasValue[type][id] = 0;
    return NVAPI_OK;
}

/* ---- the one export ---- */

static const struct { uint32_t id; void *function; } functions[] =
{
    { 0x0150e828, (void *)Initialize },
    { 0x9abdd40d, (void *)EnumNvidiaDisplayHandle },
    { 0x22a78b05, (void *)GetAssociatedNvidiaDisplayName },
    { 0x0694d52e, (void *)CreateSession },
    { 0xdad9cff8, (void *)DestroySession },
    { 0x375dbd6b, (void *)LoadSettings },
    { 0xfcbc7e14, (void *)SaveSettings },
    { 0xeee566b2, (void *)FindApplicationByName },
    { 0xcc176068, (void *)CreateProfile },
    { 0x4347a9de, (void *)CreateApplication },
    { 0x73bf8338, (void *)GetSetting },
    { 0x577dd202, (void *)SetSetting },
    { 0xbe7692ec, (void *)Stereo_CreateConfigurationProfileRegistryKey },
    { 0xf117b834, (void *)Stereo_DeleteConfigurationProfileRegistryKey },
    { 0x24409f48, (void *)Stereo_SetConfigurationProfileValue },
    { 0x49bceecf, (void *)Stereo_DeleteConfigurationProfileValue },
    { 0x239c4545, (void *)Stereo_Enable },
    { 0x2ec50c2b, (void *)Stereo_Disable },
    { 0xac7e37f4, (void *)Stereo_CreateHandleFromIUnknown },
    { 0x3a153134, (void *)Stereo_DestroyHandle },
    { 0xf6a1ad68, (void *)Stereo_Activate },
    { 0x2d68de96, (void *)Stereo_Deactivate },
    { 0x5c069fa3, (void *)Stereo_SetSeparation },
    { 0xda044458, (void *)Stereo_DecreaseSeparation },
    { 0xc9a8ecec, (void *)Stereo_IncreaseSeparation },
    { 0x3dd6b54b, (void *)Stereo_SetConvergence },
    { 0x4c87e317, (void *)Stereo_DecreaseConvergence },
    { 0xa17daabe, (void *)Stereo_IncreaseConvergence },
    { 0x7be27fa2, (void *)Stereo_SetFrustumAdjustMode },
    { 0x932cb140, (void *)Stereo_CaptureJpegImage },
    { 0xc7177702, (void *)Stereo_InitActivation },
    { 0x0d6c6cd2, (void *)Stereo_Trigger_Activation },
    { 0x8b7e99b5, (void *)Stereo_CapturePngImage },
    { 0x3cd58f89, (void *)Stereo_ReverseStereoBlitControl },
    { 0x6b9b409e, (void *)Stereo_SetNotificationMessage },
    { 0x96eea9f8, (void *)Stereo_SetActiveEye },
    { 0x5e8f0bec, (void *)Stereo_SetDriverMode },
    { 0xf5dcfcba, (void *)Stereo_SetSurfaceCreationMode },
};

void *nvapi_QueryInterface(uint32_t id)
{
    for (unsigned i = 0; i < sizeof(functions) / sizeof(functions[0]); i++)
        if (functions[i].id == id) return functions[i].function;
    return NULL;
}
