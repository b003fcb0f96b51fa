/*
 * Stand-in for the printer's native Open API library (DorrelorOpenApi), which
 * De.Lantavo.Printer.OpenApi.LantavoOpenApiWrapper loads. It is one printer: it keeps the
 * printer's data blocks (system info, printer info, capability, setting, media quality control,
 * paper decks, status with counters, folder, pages), answers each query from them, keeps what is
 * set and rejects what the capability block does not offer. Whenever the status block changes,
 * it calls the status callbacks the open handles registered. The block layouts are those of the
 * Dorrelor* structs of De.Lantavo.Printer.OpenApi.
 */
#include <pthread.h>
#include <stdint.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

enum { OK = 0, ERR_PARAMETER = 1, ERR_NOT_SUPPORTED = 2, ERR_SIZE = 3, ERR_NOT_FOUND = 4, ERR_INVALID_HANDLE = 6 };

#pragma pack(push, 1)
typedef struct { uint32_t struct_size; uint16_t usb_release_number, usb_vendor_id, usb_product_id, usb_device_id;
    uint16_t usb_driver_version[32], service_version[32], api_version[32]; } SystemInfo;
typedef struct { uint32_t struct_size; uint16_t version_firmware[20], version_communication[8], serial_number[16],
    model_name[64], vendor_name[64], manufacturer_name[64], version_hardware[32]; } PrinterInfo;
typedef struct { uint32_t struct_size; int16_t color, bypassdeck, number_of_paperdeck, print_density_range, image_enhancement_range,
    density_adjustment_range, minimum_print_position, maximum_print_position, maximum_media_adjustment_selection, reserved;
    int16_t reserved_for_old_resolutions[8], printspeeds_mono[4], printspeeds_color[4], process_color[4];
    uint32_t builtin_unit; uint16_t special_function, dummy; int32_t supporting_compression[8]; uint32_t maximum_paper_length, dummy2;
    uint64_t execute_function, printer_setting; uint32_t capable_peripheral_unit; int16_t minimum_printhead_joint, maximum_printhead_joint;
    uint32_t counter; uint16_t smart_speed, number_of_paperexit, paperexit_destination[8], supporting_resolution_codes[4]; } Capability;
typedef struct { int32_t code_paper_width; uint8_t media_guid[16]; uint32_t media_adjustment_selection, paperdeck_status, reserved; } PaperDeckInfo;
typedef struct { uint32_t struct_size; int32_t code_paper_width; uint8_t media_guid[16]; uint32_t media_adjustment_selection; } PaperDeckSetting;
typedef struct { uint32_t struct_size; PaperDeckSetting deck_setting[8]; } AllDeckSetting;
typedef struct { uint32_t struct_size, valid_count, paper_width[128]; } PaperDeckCapability;
typedef struct { uint32_t struct_size, total_counter, counter_A, counter_B, pm_counter[5], counter_C, counter_D, counter_E, counter_F, counter_G; } CounterSetting;
typedef struct { uint32_t counter, maximum; } PmCounter;
typedef struct { uint32_t struct_size; int32_t ready_status; uint32_t available_unit, printer_status; int32_t cecall_code;
    uint32_t opcall, opcall_system, opcall_paperjam_code, opcall_dooropen_code, opcall_toner; uint8_t opcall_page_id[16];
    uint32_t warning; int32_t folder_status; PaperDeckInfo paperdeck[8]; int16_t toner_level[4]; uint32_t total_counter;
    int32_t unit_counter_A; uint32_t counter_A; int32_t unit_counter_B; uint32_t counter_B; PmCounter pm_counter[5];
    int32_t unit_counter_C; uint32_t counter_C; int32_t unit_counter_D; uint32_t counter_D; int32_t unit_counter_E; uint32_t counter_E;
    int32_t unit_counter_F; uint32_t counter_F; int32_t unit_counter_G; uint32_t counter_G; } PrinterStatus;
typedef struct { uint32_t struct_size; int32_t status; } PageStatus;
#pragma pack(pop)
#pragma pack(push, 2)
typedef struct { int16_t left_side, right_side; } HeadJoint;
typedef struct { uint32_t struct_size; int16_t reserved_1; uint16_t density_adjust, reserved_2, expansion_image_area,
    environment_temperature_humidity, special_function; int32_t is_enable_stop_after_short_paper; int16_t print_position[8];
    int32_t is_enable_file_shredding; uint32_t peripheral_setting; HeadJoint adj_head_joint[4]; int32_t is_enable_media_qc,
    is_enable_folder_emergency_stop; } PrinterSetting;
typedef struct { uint32_t struct_size; int32_t folder_manufacturer; uint16_t model_name[16], firmware_version[16];
    uint32_t mode_code, number_of_folding_program, maximum_speed; int32_t folder_options;
    uint32_t minimum_fold_length, maximum_fold_length, minimum_fold_width, maximum_fold_width; } FolderInfo;
#pragma pack(pop)
#pragma pack(push, 4)
typedef struct { uint32_t struct_size, status_online, status_full, status_empty; uint8_t error_code_1, error_code_2, error_code_3, reserved; } FolderStatus;
typedef struct { uint32_t struct_size, program_number; int32_t valid; uint32_t binding_margin, panel_width, cross_fold_length; uint16_t program_string[128]; } FolderProgramInfo;
#pragma pack(pop)
typedef struct { uint32_t struct_size; uint8_t is_enable_media_qc_deck[8]; uint16_t time_media_qc, media_qc_length; } MediaQualityControlSetting;

_Static_assert(sizeof(PrinterStatus) == 0x1AC, "status"); _Static_assert(sizeof(PrinterInfo) == 0x21C, "info");
_Static_assert(sizeof(Capability) == 0xA8, "capability"); _Static_assert(sizeof(PrinterSetting) == 0x44, "setting");
_Static_assert(sizeof(MediaQualityControlSetting) == 0x10, "mqc"); _Static_assert(sizeof(AllDeckSetting) == 0xE4, "decks");
_Static_assert(sizeof(CounterSetting) == 0x38, "counter"); _Static_assert(sizeof(FolderInfo) == 0x68, "folder");
_Static_assert(sizeof(FolderStatus) == 0x14, "folder status"); _Static_assert(sizeof(FolderProgramInfo) == 0x118, "program");
_Static_assert(sizeof(SystemInfo) == 0xCC, "system"); _Static_assert(sizeof(PaperDeckCapability) == 0x208, "deck capability");

/* codes of De.Lantavo.Printer.OpenApi (LantavoOpenApiEnums.cs, OpenApi*.cs) */
#define STATUS_ONLINE 0x20u
#define STATUS_PRINTING 0x400u
#define STATUS_SLEEPING 0x1000u
#define STATUS_REQ_DECK_SETTING 0x1000000u
#define OPCALL_WASTE_TONER_FULL 0x2u
#define OPCALL_FINISHER_FULL 0x400u
#define OPCALL_TONER_SETUP_ERRORS 0x7800u
#define OPCALL_SYSTEM_PRINT_SUSPENDED 0x8u
#define OPCALL_SYSTEM_STOP_AFTER_SHORT_PAPER 0x20u
#define PAGE_WAITING 0
#define PAGE_BUFFERED 1
#define PAGE_PRINTING 2
#define PAGE_DELETED (-1)

typedef void (*StatusCallback)(uintptr_t handle);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static SystemInfo system_info; static PrinterInfo printer_info; static Capability capability;
static PrinterSetting setting; static MediaQualityControlSetting mqc; static PrinterStatus status;
static FolderInfo folder_info; static FolderStatus folder_status;
static struct { uint8_t id[16]; int32_t status; } pages[16];
static int page_count;
static struct { uintptr_t handle; StatusCallback callback; } handles[16];
static uintptr_t next_handle = 1;

static void text(uint16_t *target, const char *value) { while (*value) *target++ = (uint16_t)*value++; }

static void media_guid(uint8_t *guid, int64_t media_type, int64_t media_id) { memcpy(guid, &media_type, 8); memcpy(guid + 8, &media_id, 8); }

/* The printer as it is switched on: colour, two roll decks, printing the first of two pages. */
__attribute__((constructor)) static void switch_on(void)
{
    system_info.struct_size = sizeof system_info; system_info.usb_release_number = 0x100; system_info.usb_vendor_id = 0x1234;
    system_info.usb_product_id = 0x5678; system_info.usb_device_id = 1;
    text(system_info.usb_driver_version, "1.0.0"); text(system_info.service_version, "1.0.0"); text(system_info.api_version, "3.1.0.0");
    printer_info.struct_size = sizeof printer_info; text(printer_info.version_firmware, "2.10"); text(printer_info.version_communication, "3.1");
    text(printer_info.serial_number, "SN000001"); text(printer_info.model_name, "Wide format stand-in"); text(printer_info.vendor_name, "Dorrelor");
    text(printer_info.manufacturer_name, "Dorrelor"); text(printer_info.version_hardware, "1.0");
    capability.struct_size = sizeof capability; capability.color = 1; capability.bypassdeck = 1; capability.number_of_paperdeck = 2;
    capability.print_density_range = 8; capability.image_enhancement_range = 4; capability.density_adjustment_range = 10;
    capability.minimum_print_position = -20; capability.maximum_print_position = 20; capability.maximum_media_adjustment_selection = 10;
    for (int i = 0; i < 4; i++) capability.process_color[i] = (int16_t)i;
    capability.special_function = 0x3B; capability.maximum_paper_length = 15000;
    capability.execute_function = 0x1 | 0x2 | 0x100 | 0x200 | 0x10000 | 0x20000 | 0x40000 | 0x1000000 | 0x2000000 | 0x4000000 | 0x8000000 | (1ull << 32);
    capability.printer_setting = 0x7F; capability.capable_peripheral_unit = 0x2; capability.minimum_printhead_joint = -10;
    capability.maximum_printhead_joint = 10; capability.counter = 0x1FFF; capability.number_of_paperexit = 1;
    capability.paperexit_destination[0] = 2; capability.supporting_resolution_codes[0] = 1; capability.supporting_resolution_codes[1] = 2;
    setting.struct_size = sizeof setting;
    mqc.struct_size = sizeof mqc;
    status.struct_size = sizeof status; status.ready_status = 1; status.printer_status = STATUS_ONLINE | STATUS_PRINTING;
    status.folder_status = -2; /* no folder: not activated */
    const int32_t widths[3] = { 0, 256 /* 36 inch */, 259 /* 24 inch */ };
    for (int deck = 1; deck <= 2; deck++)
    {
        status.paperdeck[deck].code_paper_width = widths[deck];
        media_guid(status.paperdeck[deck].media_guid, deck, 4 + deck);
        status.paperdeck[deck].media_adjustment_selection = 2 + deck;
        status.paperdeck[deck].paperdeck_status = 0x3; /* paper, width valid, roll */
    }
    status.toner_level[0] = 80; status.toner_level[1] = 60; status.toner_level[2] = 40; status.toner_level[3] = 20;
    status.total_counter = 12345; status.unit_counter_A = 2; status.counter_A = 1000; status.unit_counter_B = 2; status.counter_B = 500;
    for (int i = 0; i < 5; i++) { status.pm_counter[i].counter = 100u * (i + 1); status.pm_counter[i].maximum = 10000; }
    folder_info.struct_size = sizeof folder_info; folder_status.struct_size = sizeof folder_status;
    for (int i = 0; i < 2; i++) { memset(pages[i].id, 0x11 * (i + 1), 16); pages[i].status = i == 0 ? PAGE_PRINTING : PAGE_BUFFERED; }
    page_count = 2;
    memcpy(status.opcall_page_id, pages[0].id, 16);
}

static int find_handle(uintptr_t handle)
{
    for (int i = 0; i < 16; i++) if (handle != 0 && handles[i].handle == handle) return i;
    return -1;
}

/* Calls the status callbacks of all open handles; called without the lock. */
static void status_changed(void)
{
    StatusCallback callbacks[16]; uintptr_t owners[16]; int count = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < 16; i++) if (handles[i].handle && handles[i].callback) { callbacks[count] = handles[i].callback; owners[count++] = handles[i].handle; }
    pthread_mutex_unlock(&lock);
    for (int i = 0; i < count; i++) callbacks[i](owners[i]);
}

#define BEGIN(h) pthread_mutex_lock(&lock); if (find_handle(h) < 0) { pthread_mutex_unlock(&lock); return ERR_INVALID_HANDLE; }
#define END(result) do { int end_result = (result); pthread_mutex_unlock(&lock); return end_result; } while (0)

static int get_block(uintptr_t h, const void *source, uint32_t source_size, void *block, uint32_t size)
{
    BEGIN(h);
    if (block == NULL || size != source_size) END(ERR_SIZE);
    memcpy(block, source, size);
    END(OK);
}

EXPORT int WOpenPrinter(const uint8_t *printer_id, uintptr_t *handle)
{
    (void)printer_id;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < 16; i++) if (!handles[i].handle) { handles[i].handle = next_handle++; handles[i].callback = NULL; *handle = handles[i].handle; END(OK); }
    END(ERR_NOT_SUPPORTED);
}

EXPORT int WClosePrinter(uintptr_t h) { BEGIN(h); handles[find_handle(h)].handle = 0; END(OK); }
EXPORT int WRegisterStatusCallback(uintptr_t h, StatusCallback callback) { BEGIN(h); handles[find_handle(h)].callback = callback; END(OK); }
EXPORT int WGetSystemInfo(uintptr_t h, void *b, uint32_t s) { return get_block(h, &system_info, sizeof system_info, b, s); }
EXPORT int WGetPrinterInfo(uintptr_t h, void *b, uint32_t s) { return get_block(h, &printer_info, sizeof printer_info, b, s); }
EXPORT int WGetPrinterCapability(uintptr_t h, void *b, uint32_t s) { return get_block(h, &capability, sizeof capability, b, s); }
EXPORT int WGetPrinterSetting(uintptr_t h, void *b, uint32_t s) { return get_block(h, &setting, sizeof setting, b, s); }
EXPORT int WGetMediaQualityControlSetting(uintptr_t h, void *b, uint32_t s) { return get_block(h, &mqc, sizeof mqc, b, s); }
EXPORT int WGetPrinterStatus(uintptr_t h, void *b, uint32_t s) { return get_block(h, &status, sizeof status, b, s); }
EXPORT int WGetFolderInfo(uintptr_t h, void *b, uint32_t s) { return get_block(h, &folder_info, sizeof folder_info, b, s); }
EXPORT int WGetFolderStatus(uintptr_t h, void *b, uint32_t s) { return get_block(h, &folder_status, sizeof folder_status, b, s); }
EXPORT int WGetFolderProgramInfo(uintptr_t h, uint32_t program, void *b, uint32_t s) { (void)program; (void)b; (void)s; BEGIN(h); END(ERR_NOT_FOUND); }

static int deck_exists(int deck) { return (deck == 0 && capability.bypassdeck) || (deck >= 1 && deck <= capability.number_of_paperdeck); }

/* A deck takes the widths from its own up to the narrowest (24 inch) roll. */
EXPORT int WGetPaperDeckCapability(uintptr_t h, int deck, void *b, uint32_t s)
{
    PaperDeckCapability result = { sizeof result, 0, { 0 } };
    const uint32_t rolls[] = { 256, 257, 258, 259 };
    for (int i = 0; i < 4; i++) if (rolls[i] >= (uint32_t)status.paperdeck[deck < 0 || deck > 7 ? 0 : deck].code_paper_width) result.paper_width[result.valid_count++] = rolls[i];
    if (!deck_exists(deck)) { BEGIN(h); END(ERR_NOT_FOUND); }
    return get_block(h, &result, sizeof result, b, s);
}

static int live_pages(void) { int n = 0; for (int i = 0; i < page_count; i++) if (pages[i].status >= PAGE_WAITING && pages[i].status <= PAGE_PRINTING) n++; return n; }
static int find_page(const uint8_t *id) { for (int i = 0; i < page_count; i++) if (!memcmp(pages[i].id, id, 16)) return i; return -1; }

EXPORT int WGetPageCount(uintptr_t h, uint32_t *count) { BEGIN(h); *count = (uint32_t)live_pages(); END(OK); }

EXPORT int WGetPageStatus(uintptr_t h, const uint8_t *page_id, void *b, uint32_t s)
{
    BEGIN(h);
    int page = find_page(page_id);
    if (page < 0) END(ERR_NOT_FOUND);
    if (s != sizeof(PageStatus)) END(ERR_SIZE);
    PageStatus result = { sizeof result, pages[page].status };
    memcpy(b, &result, sizeof result);
    END(OK);
}

/* A deleted page stops printing; the next buffered page becomes the printing one. */
EXPORT int WDeletePage(uintptr_t h, const uint8_t *page_id)
{
    BEGIN(h);
    int page = find_page(page_id);
    if (page < 0 || pages[page].status == PAGE_DELETED) { pthread_mutex_unlock(&lock); return ERR_NOT_FOUND; }
    pages[page].status = PAGE_DELETED;
    if (!memcmp(status.opcall_page_id, page_id, 16))
    {
        memset(status.opcall_page_id, 0, 16);
        status.printer_status &= ~STATUS_PRINTING;
        for (int i = 0; i < page_count; i++) if (pages[i].status == PAGE_BUFFERED) { pages[i].status = PAGE_PRINTING; memcpy(status.opcall_page_id, pages[i].id, 16); status.printer_status |= STATUS_PRINTING; break; }
    }
    pthread_mutex_unlock(&lock);
    status_changed();
    return OK;
}

static int change_status(uintptr_t h, uint32_t *field, uint32_t set, uint32_t clear)
{
    BEGIN(h);
    *field = (*field | set) & ~clear;
    pthread_mutex_unlock(&lock);
    status_changed();
    return OK;
}

EXPORT int WResumePrint(uintptr_t h) { return change_status(h, &status.opcall_system, 0, OPCALL_SYSTEM_PRINT_SUSPENDED); }
EXPORT int WSuspendPrint(uintptr_t h) { return change_status(h, &status.opcall_system, OPCALL_SYSTEM_PRINT_SUSPENDED, 0); }
EXPORT int WSetFolderOnline(uintptr_t h, int reconnect) { (void)reconnect; BEGIN(h); END(folder_info.folder_manufacturer ? OK : ERR_NOT_FOUND); }
EXPORT int WSetFolderOffline(uintptr_t h) { BEGIN(h); END(OK); }

/* A trim sheet is a printed sheet. */
EXPORT int WTrimSheet(uintptr_t h, int deck, uint16_t length)
{
    BEGIN(h);
    if (!deck_exists(deck) || length == 0 || !(status.paperdeck[deck].paperdeck_status & 0x1)) END(ERR_PARAMETER);
    status.total_counter++;
    pthread_mutex_unlock(&lock);
    status_changed();
    return OK;
}

EXPORT int WSetCounter(uintptr_t h, const void *b, uint32_t s)
{
    CounterSetting c;
    BEGIN(h);
    if (s != sizeof c) END(ERR_SIZE);
    memcpy(&c, b, sizeof c);
    status.total_counter = c.total_counter; status.counter_A = c.counter_A; status.counter_B = c.counter_B; status.counter_C = c.counter_C;
    status.counter_D = c.counter_D; status.counter_E = c.counter_E; status.counter_F = c.counter_F; status.counter_G = c.counter_G;
    for (int i = 0; i < 5; i++) status.pm_counter[i].counter = c.pm_counter[i];
    pthread_mutex_unlock(&lock);
    status_changed();
    return OK;
}

EXPORT int WSetMediaQualityControlSetting(uintptr_t h, const void *b, uint32_t s)
{
    BEGIN(h);
    if (s != sizeof mqc || ((const MediaQualityControlSetting *)b)->struct_size != sizeof mqc) END(ERR_SIZE);
    memcpy(&mqc, b, sizeof mqc);
    END(OK);
}

/* Loading a deck answers the printer's request for a deck setting. */
static int set_deck(int deck, const PaperDeckSetting *deck_setting)
{
    if (!deck_exists(deck)) return ERR_NOT_FOUND;
    if (deck_setting->struct_size != sizeof *deck_setting || deck_setting->media_adjustment_selection > (uint32_t)capability.maximum_media_adjustment_selection) return ERR_PARAMETER;
    status.paperdeck[deck].code_paper_width = deck_setting->code_paper_width;
    memcpy(status.paperdeck[deck].media_guid, deck_setting->media_guid, 16);
    status.paperdeck[deck].media_adjustment_selection = deck_setting->media_adjustment_selection;
    status.printer_status &= ~STATUS_REQ_DECK_SETTING;
    return OK;
}

EXPORT int WSetPaperDeck(uintptr_t h, int deck, const void *b, uint32_t s)
{
    BEGIN(h);
    if (s != sizeof(PaperDeckSetting) || deck < 0 || deck > 7) END(ERR_SIZE);
    int result = set_deck(deck, b);
    pthread_mutex_unlock(&lock);
    if (result == OK) status_changed();
    return result;
}

EXPORT int WSetAllPaperDeck(uintptr_t h, const void *b, uint32_t s)
{
    const AllDeckSetting *all = b;
    int result = OK;
    BEGIN(h);
    if (s != sizeof *all || all->struct_size != sizeof *all) END(ERR_SIZE);
    for (int deck = 0; deck < 8 && result == OK; deck++) if (all->deck_setting[deck].struct_size) result = set_deck(deck, &all->deck_setting[deck]);
    pthread_mutex_unlock(&lock);
    if (result == OK) status_changed();
    return result;
}

/* Setting types of OpenApiPrinterSettingType; the printer keeps only what its capability offers. */
EXPORT int WSetPrinterSetting(uintptr_t h, uint32_t type, int32_t value1, int32_t value2)
{
    BEGIN(h);
    switch (type)
    {
    case 0x15: /* horizontal start position of slot value1, one of the 8 that the settings report */
        if (!(capability.printer_setting & 0x1) || value1 < 0 || value1 >= 8 || value2 < capability.minimum_print_position || value2 > capability.maximum_print_position) END(ERR_PARAMETER);
        setting.print_position[value1] = (int16_t)value2; break;
    case 0x16:
        if (!(capability.printer_setting & 0x2) || value1 < 0 || value1 > capability.density_adjustment_range) END(ERR_PARAMETER);
        setting.density_adjust = (uint16_t)value1; break;
    case 0x18:
        if (!(capability.printer_setting & 0x4) || value1 < 0 || value1 > 2) END(ERR_PARAMETER);
        setting.expansion_image_area = (uint16_t)value1; break;
    case 0x19:
        if ((value1 & ~0x7) || ((value1 & 0x3) && !(capability.printer_setting & 0x8)) || ((value1 & 0x4) && !(capability.printer_setting & 0x10))) END(ERR_PARAMETER);
        setting.environment_temperature_humidity = (uint16_t)value1; break;
    case 0x1A:
        if (value1 & ~capability.special_function) END(ERR_NOT_SUPPORTED);
        setting.special_function = (uint16_t)value1; break;
    case 0x10001:
        setting.peripheral_setting = (uint32_t)value1 & capability.capable_peripheral_unit; break;
    case 0x10002: setting.is_enable_folder_emergency_stop = value1 != 0; break;
    case 0x20001: setting.is_enable_file_shredding = value1 != 0; break;
    case 0x20002: setting.is_enable_stop_after_short_paper = value1 != 0; break;
    case 0x20003: setting.is_enable_media_qc = value1 != 0; break;
    case 0x801E: case 0x811E: case 0x821E: case 0x831E: /* head joint of black, cyan, magenta, yellow */
        if (!(capability.printer_setting & 0x40) || value1 < capability.minimum_printhead_joint || value1 > capability.maximum_printhead_joint
            || value2 < capability.minimum_printhead_joint || value2 > capability.maximum_printhead_joint) END(ERR_PARAMETER);
        setting.adj_head_joint[(type >> 8) & 0x3].left_side = (int16_t)value1; setting.adj_head_joint[(type >> 8) & 0x3].right_side = (int16_t)value2; break;
    default:
        END(ERR_NOT_SUPPORTED);
    }
    END(OK);
}

/* Function types of OpenApiExecutePrinterFunctionType, each allowed by its capability bit. */
EXPORT int WExecutePrinterFunction(uintptr_t h, uint32_t type, int32_t value)
{
    uint64_t needed; uint32_t *field = &status.opcall; uint32_t set = 0, clear = 0;
    switch (type)
    {
    case 0x13: /* power saving: cancel sleep, warm sleep, cold sleep, power off */
        needed = value == 1 ? 0x1 : value == 2 ? 0x2 : 0; field = &status.printer_status;
        if (value == 0) { set = STATUS_ONLINE; clear = STATUS_SLEEPING; }
        else if (value == 1 || value == 2) { set = STATUS_SLEEPING; clear = STATUS_ONLINE; }
        else if (value == 3) clear = STATUS_ONLINE | STATUS_SLEEPING;
        else return ERR_PARAMETER;
        break;
    case 0xF0: if (value != 1 && value != 2) return ERR_PARAMETER; needed = value == 1 ? 0x100 : 0x200; break;
    case 0xF1: if (value != 1 && value != 2) return ERR_PARAMETER; needed = value == 1 ? 0x10000 : 0x20000; break;
    case 0xF2: needed = 0x1000000; clear = OPCALL_TONER_SETUP_ERRORS; break;
    case 0xF6: needed = 0x2000000; break;
    case 0xF7: needed = 0x4000000; break;
    case 0xF8: needed = 1ull << 32; clear = OPCALL_FINISHER_FULL; break;
    case 0xF9: needed = 0x8000000; clear = OPCALL_WASTE_TONER_FULL; break;
    case 0x100F1: if (value <= 0 || value > 0xF) return ERR_PARAMETER; needed = 0x40000; break;
    case 0x20002: needed = 0; field = &status.opcall_system; clear = OPCALL_SYSTEM_STOP_AFTER_SHORT_PAPER; break;
    default: return ERR_NOT_SUPPORTED;
    }
    if ((capability.execute_function & needed) != needed) { BEGIN(h); END(ERR_NOT_SUPPORTED); }
    return change_status(h, field, set, clear);
}
