/*
 * Stand-in for the HID library's device descriptor call, for Mono off Windows (built as
 * libhidapi.so). The scanner is a device: this reports the simulated HID scanner that the
 * environment variable SCANNER_DEVICE describes ("25E2:SERIAL", vendor 11F1; see
 * stubs/usb/USBClass.cs), and fails (-1) for any other device or when the variable is unset.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define TEXT_LENGTH 256

typedef struct
{
    uint16_t path[TEXT_LENGTH];
    uint16_t vendor_id, product_id;
    uint16_t serial_number[TEXT_LENGTH];
    uint16_t release_number;
    uint16_t manufacturer_string[TEXT_LENGTH];
    uint16_t product_string[TEXT_LENGTH];
    uint16_t usage_page, usage;
    int32_t interface_number;
} Descriptor;

static void copy(uint16_t *to, const char *from)
{
    int i = 0;
    for (; i < TEXT_LENGTH - 1 && from[i]; i++) to[i] = (unsigned char)from[i];
    to[i] = 0;
}

int hid_get_device_descriptor(uint16_t vid, uint16_t pid, Descriptor *descriptor)
{
    const char *device = getenv("SCANNER_DEVICE");
    char serial[TEXT_LENGTH] = "", path[TEXT_LENGTH];
    unsigned product;
    if (!device || !descriptor || sscanf(device, "%x:%255[^:]", &product, serial) != 2 || vid != 0x11F1 || product != pid)
        return -1;
    memset(descriptor, 0, sizeof(Descriptor));
    snprintf(path, sizeof(path), "\\\\?\\HID#VID_11F1&PID_%04X", pid);
    copy(descriptor->path, path);
    descriptor->vendor_id = vid;
    descriptor->product_id = pid;
    copy(descriptor->serial_number, serial);
    descriptor->release_number = 0x0201;
    copy(descriptor->manufacturer_string, "Scanner 2.0.1");
    copy(descriptor->product_string, "Handheld 2.0");
    return 0;
}
