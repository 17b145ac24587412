// ScavPISC.IptcExif replacement (stand-in for the native library ScavPISC.IptcExif.dll, which can't be had):
// a flat C wrapper over Debian's libexiv2 0.27, exporting the entry points the plug-in ScavPI.ImageDetails
// declares with [DllImport("ScavPISC.IptcExif.dll")]. Mono loads it as libScavPISC.IptcExif.so from the
// plug-in's folder.
//
// - Image, Exif and IPTC: libexiv2 (files opened through FileIo only, never a URL). Containers and datums
//   handed to C# are heap copies that C# frees with the matching *_Close.
// - Strings go out as new char[] (freed by Common_FreeString), valid UTF-8 (invalid bytes are taken as Latin-1).
// - ICC: the profile libexiv2 reads is parsed here. Header fields are ICCID 1 datums numbered 1..17 in ICC.1
//   order, keys ICC.ICCHeader.<Name>; profile tags are ICCID 2 datums, tag 0, keys ICC.ICCProfile.<Name>
//   with the names of the plug-in's ICCTags. Values are the bytes as "%u " each (the whole tag element for
//   profile tags); ProfileSize, ProfileFlags and RenderingIntent are unsignedLong numbers.
// - Photoshop resources: 8BIM blocks of the JPEG APP13 "Photoshop 3.0" segments, of a PSD's resource section or of
//   Exif.Image.ImageResources (TIFF); keys Photoshop.ImageResources.<Name> as the plug-in's PSIRTags.
//   Writing ICC and Photoshop resources has no caller in the plug-in: those entry points log "not supported".
// - libexiv2's log messages and every error caught here reach the IExiv2LogCallback set by Log_SetCallback;
//   no C++ exception crosses into Mono.
#include <exiv2/exiv2.hpp>
#include <exiv2/webpimage.hpp>

#include <algorithm>
#include <cstdint>
#include <cstdio>
#include <cstring>
#include <fstream>
#include <iterator>
#include <mutex>
#include <string>
#include <vector>

#define EXPORT extern "C" __attribute__((visibility("default")))

namespace {

// ---------------------------------------------------------------- log callback (a COM callable wrapper)
struct LogVtbl {
    int32_t (*QueryInterface)(void*, const void*, void**);
    uint32_t (*AddRef)(void*);
    uint32_t (*Release)(void*);
    int32_t (*WriteLogMessage)(void*, int16_t, const char16_t*);
    int32_t (*WriteLogError)(void*, int16_t, int16_t, const char16_t*, const char16_t*, const char16_t*);
};
struct LogCallback { LogVtbl* vtbl; };

std::recursive_mutex g_logLock;
LogCallback* g_log = nullptr;

enum Category : int16_t { catInfo = 0, catTrace = 1, catWarning = 2, catError = 3, catFailure = 4 };

std::u16string toUtf16(const std::string& s)
{
    std::u16string out;
    for (size_t i = 0; i < s.size();) {
        unsigned char c = s[i];
        uint32_t cp = c;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (i + extra >= s.size() + (extra ? 0 : 1)) extra = 0;
        if (extra) {
            cp = c & (0x3F >> extra);
            for (int k = 1; k <= extra; k++) cp = (cp << 6) | (s[i + k] & 0x3F);
        }
        i += extra + 1;
        if (cp >= 0x10000) {
            cp -= 0x10000;
            out += char16_t(0xD800 + (cp >> 10));
            out += char16_t(0xDC00 + (cp & 0x3FF));
        } else {
            out += char16_t(cp);
        }
    }
    return out;
}

void logMessage(int16_t category, const std::string& message)
{
    std::lock_guard<std::recursive_mutex> lock(g_logLock);
    if (g_log) g_log->vtbl->WriteLogMessage(g_log, category, toUtf16(message).c_str());
}

void logError(int16_t category, int16_t code, const std::string& message, const std::string& where, const std::string& info)
{
    std::lock_guard<std::recursive_mutex> lock(g_logLock);
    if (g_log)
        g_log->vtbl->WriteLogError(g_log, category, code, toUtf16(message).c_str(), toUtf16(where).c_str(),
                                   toUtf16(info).c_str());
}

void exiv2Handler(int level, const char* s)
{
    std::string message(s ? s : "");
    while (!message.empty() && message.back() == '\n') message.pop_back();
    int16_t category = level == Exiv2::LogMsg::debug ? catTrace : level == Exiv2::LogMsg::info ? catInfo
                     : level == Exiv2::LogMsg::warn ? catWarning : catError;
    logMessage(category, message);
}

// Runs f; an exception is logged with the entry point and its subject, and `fail` is returned.
template <class R, class F>
R guard(const char* where, const std::string& what, R fail, F f)
{
    try {
        return f();
    } catch (Exiv2::AnyError& e) {
        logError(catError, int16_t(e.code()), e.what(), where, what);
    } catch (std::exception& e) {
        logError(catFailure, -1, e.what(), where, what);
    } catch (...) {
        logError(catFailure, -1, "unknown error", where, what);
    }
    return fail;
}

template <class F>
void vguard(const char* where, const std::string& what, F f)
{
    guard<int>(where, what, 0, [&] { f(); return 0; });
}

// ---------------------------------------------------------------- strings
std::string validUtf8(const std::string& s)
{
    std::string out;
    for (size_t i = 0; i < s.size();) {
        unsigned char c = s[i];
        int extra = c < 0x80 ? 0 : (c & 0xE0) == 0xC0 ? 1 : (c & 0xF0) == 0xE0 ? 2 : (c & 0xF8) == 0xF0 ? 3 : -1;
        bool ok = extra >= 0 && i + extra < s.size() && !(extra == 1 && c < 0xC2);
        for (int k = 1; ok && k <= extra; k++) ok = (static_cast<unsigned char>(s[i + k]) & 0xC0) == 0x80;
        if (ok) {
            out.append(s, i, extra + 1);
            i += extra + 1;
        } else {  // a byte that is not UTF-8: Latin-1
            out += char(0xC0 | (c >> 6));
            out += char(0x80 | (c & 0x3F));
            i++;
        }
    }
    return out;
}

void putString(const std::string& value, char** ps, int32_t* pn)
{
    if (!ps || !pn) return;
    *ps = nullptr;
    *pn = 0;
    std::string s = validUtf8(value);
    char* p = new char[s.size() + 1];
    memcpy(p, s.data(), s.size());
    p[s.size()] = 0;
    *ps = p;
    *pn = int32_t(s.size());
}

// A string getter: EXPR computes the value from the handle h; a NULL handle or an error gives "".
#define STRING_GETTER(NAME, TYPE, EXPR)                                                        \
    EXPORT void NAME(TYPE* h, char** ps, int32_t* pn)                                          \
    {                                                                                           \
        if (ps) *ps = nullptr;                                                                  \
        if (pn) *pn = 0;                                                                        \
        if (!h) return;                                                                         \
        vguard(#NAME, "", [&] { putString(EXPR, ps, pn); });                                    \
    }

// "1 2 3 " : each byte as a decimal number followed by a space (the form the plug-in's converters read)
std::string byteList(const std::vector<uint8_t>& bytes)
{
    std::string s;
    char buf[8];
    for (uint8_t b : bytes) {
        snprintf(buf, sizeof buf, "%u ", unsigned(b));
        s += buf;
    }
    return s;
}

bool parseByteList(const std::string& s, std::vector<uint8_t>& bytes)
{
    std::vector<uint8_t> out;
    size_t i = 0;
    while (i < s.size()) {
        while (i < s.size() && s[i] == ' ') i++;
        if (i == s.size()) break;
        size_t j = i;
        unsigned v = 0;
        while (j < s.size() && s[j] >= '0' && s[j] <= '9') v = v * 10 + unsigned(s[j++] - '0');
        if (j == i || v > 255 || (j < s.size() && s[j] != ' ')) return false;
        out.push_back(uint8_t(v));
        i = j;
    }
    bytes = out;
    return true;
}

uint32_t be32(const uint8_t* p) { return (uint32_t(p[0]) << 24) | (uint32_t(p[1]) << 16) | (uint32_t(p[2]) << 8) | p[3]; }
uint16_t be16(const uint8_t* p) { return uint16_t((p[0] << 8) | p[1]); }

// The C# TypeId swaps Exiv2's invalidTypeId (0x1fffe) and lastTypeId (0x1ffff).
int32_t toCsType(int32_t t)
{
    return t == Exiv2::invalidTypeId ? int32_t(Exiv2::lastTypeId) : t == Exiv2::lastTypeId ? int32_t(Exiv2::invalidTypeId) : t;
}
Exiv2::TypeId fromCsType(int32_t t) { return Exiv2::TypeId(toCsType(t)); }
bool isByteType(Exiv2::TypeId t) { return t == Exiv2::unsignedByte || t == Exiv2::signedByte || t == Exiv2::undefined; }
bool keepsType(int32_t t) { return t == Exiv2::undefined || t == Exiv2::invalidTypeId || t == Exiv2::lastTypeId; }

// ---------------------------------------------------------------- Exif groups against the C# IfdId numbering
const char* const g_ifdGroups[] = {
    nullptr, "Image", "Photo", "GPSInfo", "Iop", "Thumbnail", "Image2", "SubImage1", "SubImage2", "SubImage3",
    "SubImage4", "MakerNote", "Canon", "CanonCs", "CanonSi", "CanonCf", "CanonPi", "CanonPa", "Fujifilm", "Minolta",
    "MinoltaCs5D", "MinoltaCs7D", "MinoltaCsOld", "MinoltaCsNew", "Nikon1", "Nikon2", "Nikon3", "NikonPreview",
    "Olympus", "Olympus2", "OlympusCs", "OlympusEq", "OlympusRd", "OlympusRd2", "OlympusIp", "OlympusFi",
    "Panasonic", "Pentax", "Sigma", "Sony1", nullptr, "Casio2"};
const uint16_t g_lastIfdId = 40, g_makerNoteIfdId = 11;

uint16_t ifdIdOf(const std::string& group)
{
    for (uint16_t i = 1; i < sizeof g_ifdGroups / sizeof *g_ifdGroups; i++)
        if (g_ifdGroups[i] && group == g_ifdGroups[i]) return i;
    if (group == "Sony2") return 39;
    if (group == "Casio") return 41;
    return Exiv2::ExifTags::isMakerGroup(group) ? g_makerNoteIfdId : g_lastIfdId;
}

// ---------------------------------------------------------------- Exif UserComment
// The plug-in's UserCommentConverter reads `charset="<name>" <text>` (libexiv2 0.27.6 leaves the quotes out);
// for Unicode the text is the UCS-2LE bytes as characters, a 0 byte written as a space, and it writes that back.
const char g_unicodeCharset[] = "charset=\"Unicode\" ";

std::string commentToPlugin(const Exiv2::CommentValue& v)
{
    Exiv2::CommentValue::CharsetId charset = v.charsetId();
    if (charset == Exiv2::CommentValue::undefined) return v.comment();
    if (charset != Exiv2::CommentValue::unicode)
        return std::string("charset=\"") + Exiv2::CommentValue::CharsetInfo::name(charset) + "\" " + v.comment();
    std::u16string text = toUtf16(v.comment());
    std::string out = g_unicodeCharset;
    for (char16_t c : text) {
        uint8_t b[2] = {uint8_t(c & 0xFF), uint8_t(c >> 8)};
        for (uint8_t x : b) {
            if (x == 0) out += ' ';
            else if (x < 0x80) out += char(x);
            else { out += char(0xC0 | (x >> 6)); out += char(0x80 | (x & 0x3F)); }
        }
    }
    return out;
}

std::string commentFromPlugin(const std::string& s)
{
    std::u16string chars = toUtf16(s.substr(sizeof g_unicodeCharset - 1));
    std::vector<uint8_t> bytes;
    for (char16_t c : chars) {
        uint8_t b = uint8_t(c);
        if (b == ' ' && !bytes.empty() && bytes.back() != 0) b = 0;
        bytes.push_back(b);
    }
    std::u16string text;
    for (size_t i = 0; i + 1 < bytes.size(); i += 2) text += char16_t(bytes[i] | (bytes[i + 1] << 8));
    std::string utf8;
    for (char16_t c : text) {
        if (c < 0x80) utf8 += char(c);
        else if (c < 0x800) { utf8 += char(0xC0 | (c >> 6)); utf8 += char(0x80 | (c & 0x3F)); }
        else { utf8 += char(0xE0 | (c >> 12)); utf8 += char(0x80 | ((c >> 6) & 0x3F)); utf8 += char(0x80 | (c & 0x3F)); }
    }
    return g_unicodeCharset + utf8;
}

// IPTC dates are YYYY-MM-DD and times HH:MM:SS[+-HH:MM] in libexiv2; the plug-in may give ISO 8601 forms.
std::string iptcDateTime(const std::string& s, Exiv2::TypeId type)
{
    std::string digits;
    if (type == Exiv2::date) {
        for (char c : s.substr(0, s.find('T'))) if (isdigit(static_cast<unsigned char>(c))) digits += c;
        return digits.size() == 8 ? digits.substr(0, 4) + "-" + digits.substr(4, 2) + "-" + digits.substr(6, 2) : s;
    }
    std::string t = s.find('T') != std::string::npos ? s.substr(s.find('T') + 1) : s;
    if (!t.empty() && (t.back() == 'Z' || t.back() == 'z')) t = t.substr(0, t.size() - 1) + "+00:00";
    return t;
}

// ---------------------------------------------------------------- ICC profile and Photoshop resources
struct Datum {            // an ICC header field or profile tag, or a Photoshop resource block
    uint16_t tag = 0;     // ICC header field 1..17 (0 for profile tags); Photoshop resource id
    uint16_t kind = 0;    // ICCID (1 header, 2 profile tag); PSIRID
    std::string signature;
    std::string name;
    int32_t type = Exiv2::undefined;
    std::vector<uint8_t> bytes;  // undefined
    uint32_t number = 0;         // unsignedLong
};
typedef std::vector<Datum> DatumList;

const char* const g_iccHeader[] = {nullptr, "ProfileSize", "PreferredCMMType", "ProfileVersion", "ProfileClass",
    "ColorSpace", "ConnectionSpace", "DateTime", "ProfileFileSignature", "PrimaryPlatform", "ProfileFlags",
    "DeviceManufacturer", "DeviceModel", "DeviceAttributes", "RenderingIntent", "PCSIlluminant", "ProfileCreator",
    "ProfileID"};
// where each header field starts; the next entry is where it ends
const int g_iccHeaderOffset[] = {0, 0, 4, 8, 12, 16, 20, 24, 36, 40, 44, 48, 52, 56, 64, 68, 80, 84, 100};
const int g_iccHeaderFields = 17;
bool iccHeaderIsNumber(int field) { return field == 1 || field == 10 || field == 14; }

const char* const g_iccTags[][2] = {
    {"A2B0", "AToB0"}, {"A2B1", "AToB1"}, {"A2B2", "AToB2"}, {"B2A0", "BToA0"}, {"B2A1", "BToA1"},
    {"B2A2", "BToA2"}, {"bXYZ", "BlueMatrixColumn"}, {"bTRC", "BlueTRC"}, {"bkpt", "MediaBlackPoint"},
    {"calt", "CalibrationDateTime"}, {"chad", "ChromaticAdaptation"}, {"chrm", "Chromaticity"},
    {"ciis", "ColorimetricIntentImageState"}, {"clro", "ColorantOrder"}, {"clrt", "ColorantTable"},
    {"cprt", "Copyright"}, {"desc", "ProfileDescription"}, {"dmnd", "DeviceMfgDesc"},
    {"dmdd", "DeviceModelDesc"}, {"gamt", "Gamut"}, {"gXYZ", "GreenMatrixColumn"}, {"gTRC", "GreenTRC"},
    {"kTRC", "GrayTRC"}, {"lumi", "Luminance"}, {"meas", "Measurement"}, {"ncl2", "NamedColor2"},
    {"pre0", "Preview0"}, {"pre1", "Preview1"}, {"pre2", "Preview2"}, {"pseq", "ProfileSequenceDesc"},
    {"rXYZ", "RedMatrixColumn"}, {"rTRC", "RedTRC"}, {"rig0", "PerceptualRenderingIntentGamut"},
    {"scrd", "ScreeningDesc"}, {"scrn", "Screening"}, {"targ", "CharTarget"}, {"tech", "Technology"},
    {"vued", "ViewingCondDesc"}, {"view", "ViewingConditions"}, {"wtpt", "MediaWhitePoint"}};

const struct { uint16_t id; const char* name; } g_psirNames[] = {
    {0x03E9, "MacPrintInfo"}, {0x03ED, "ResolutionInfo"}, {0x03EE, "AlphaChannelsNames"}, {0x03EF, "DisplayInfo"},
    {0x03F0, "Caption"}, {0x03F1, "BorderInfo"}, {0x03F2, "BackgroundColor"}, {0x03F3, "PrintFlags"},
    {0x03F5, "ColorHalftoningInfo"}, {0x03F8, "ColorTransferFuncs"}, {0x0400, "LayerStateInfo"},
    {0x0402, "LayersGroupInfo"}, {0x0404, "IPTC-NAA"}, {0x0406, "JPEGQuality"}, {0x0408, "GridGuidesInfo"},
    {0x0409, "ThumbnailPS4"}, {0x040A, "CopyrightFlag"}, {0x040B, "URL"}, {0x040C, "Thumbnail"},
    {0x040D, "GlobalAngle"}, {0x040F, "ICC_Profile"}, {0x0411, "ICCUntaggedProfile"}, {0x0414, "DocumentIDSeed"},
    {0x0415, "UnicodeAlphaNames"}, {0x0419, "GlobalAltitude"}, {0x041A, "Slices"}, {0x041D, "AlphaIdentifiers"},
    {0x041E, "URLList"}, {0x0421, "VersionInfo"}, {0x0422, "ExifInfo"}, {0x0424, "XMP"}, {0x0425, "CaptionDigest"},
    {0x0426, "PrintScale"}, {0x0428, "PixelAspectRatio"}, {0x043A, "PrintInfo"}, {0x043B, "PrintStyle"},
    {0x2710, "PrintFlagsInfo"}};

std::string iccTagName(const std::string& signature)
{
    for (auto& t : g_iccTags) if (signature == t[0]) return t[1];
    return signature;
}

std::string psirName(uint16_t id)
{
    for (auto& p : g_psirNames) if (p.id == id) return p.name;
    char buf[8];
    snprintf(buf, sizeof buf, "0x%04X", unsigned(id));
    return buf;
}

Datum iccHeaderDatum(int field)
{
    Datum d;
    d.kind = 1;
    d.tag = uint16_t(field);
    d.name = g_iccHeader[field];
    d.type = iccHeaderIsNumber(field) ? Exiv2::unsignedLong : Exiv2::undefined;
    return d;
}

Datum iccProfileDatum(const std::string& signature)
{
    Datum d;
    d.kind = 2;
    d.signature = signature;
    d.name = iccTagName(signature);
    return d;
}

Datum psirDatum(uint16_t id)
{
    Datum d;
    d.tag = id;
    d.name = psirName(id);
    return d;
}

std::string datumKey(const Datum& d, bool icc)
{
    return icc ? std::string("ICC.") + (d.kind == 1 ? "ICCHeader." : "ICCProfile.") + d.name
               : "Photoshop.ImageResources." + d.name;
}

DatumList parseIcc(const uint8_t* p, size_t n)
{
    DatumList list;
    if (n < 132) return list;
    for (int field = 1; field <= g_iccHeaderFields; field++) {
        Datum d = iccHeaderDatum(field);
        if (iccHeaderIsNumber(field)) d.number = be32(p + g_iccHeaderOffset[field]);
        else d.bytes.assign(p + g_iccHeaderOffset[field], p + g_iccHeaderOffset[field + 1]);
        list.push_back(d);
    }
    uint32_t count = be32(p + 128);
    for (uint32_t i = 0; i < count && 132 + 12 * (i + 1) <= n; i++) {
        const uint8_t* e = p + 132 + 12 * i;
        uint32_t offset = be32(e + 4), size = be32(e + 8);
        if (offset > n || size > n - offset) continue;
        Datum d = iccProfileDatum(std::string(reinterpret_cast<const char*>(e), 4));
        d.bytes.assign(p + offset, p + offset + size);
        list.push_back(d);
    }
    return list;
}

void parseIrb(const uint8_t* p, size_t n, DatumList& list)
{
    static const char* const ids[] = {"8BIM", "AgHg", "DCSR", "PHUT"};
    size_t i = 0;
    while (i + 12 <= n) {
        bool known = false;
        for (auto id : ids) known = known || memcmp(p + i, id, 4) == 0;
        if (!known) break;
        uint16_t id = be16(p + i + 4);
        size_t nameLength = p[i + 6];
        size_t j = i + 6 + ((nameLength + 2) & ~size_t(1));
        if (j + 4 > n) break;
        uint32_t size = be32(p + j);
        j += 4;
        if (size > n - j) break;
        Datum d = psirDatum(id);
        d.bytes.assign(p + j, p + j + size);
        list.push_back(d);
        i = j + ((size + 1) & ~size_t(1));
    }
}

std::vector<uint8_t> readFile(const std::string& path)
{
    std::ifstream in(path, std::ios::binary);
    return std::vector<uint8_t>(std::istreambuf_iterator<char>(in), std::istreambuf_iterator<char>());
}

// ---------------------------------------------------------------- the image handle
struct ImageHandle {
    Exiv2::Image::AutoPtr image;
    std::string path;
    bool read = false;
};

// libexiv2 rewrites every kind of metadata on write: read them all first, or IPTC and the ICC profile are lost.
void ensureRead(ImageHandle* h)
{
    if (!h->read) {
        h->image->readMetadata();
        h->read = true;
    }
}

Exiv2::AccessMode checkMode(ImageHandle* h, int32_t id)
{
    int type = h->image->imageType();
    if (id == 16) {  // ICC profile
        if (type == Exiv2::ImageType::jpeg || type == Exiv2::ImageType::png || type == Exiv2::ImageType::jp2)
            return Exiv2::amReadWrite;
        return type == Exiv2::ImageType::tiff || type == Exiv2::ImageType::webp || type == Exiv2::ImageType::bmff
                   ? Exiv2::amRead : Exiv2::amNone;
    }
    if (id == 32)    // Photoshop resources
        return type == Exiv2::ImageType::jpeg || type == Exiv2::ImageType::psd || type == Exiv2::ImageType::tiff
                   ? Exiv2::amRead : Exiv2::amNone;
    return h->image->checkMode(Exiv2::MetadataId(id));
}

DatumList readPsir(ImageHandle* h)
{
    DatumList list;
    int type = h->image->imageType();
    if (type == Exiv2::ImageType::jpeg || type == Exiv2::ImageType::psd) {
        std::vector<uint8_t> f = readFile(h->path);
        const uint8_t* p = f.data();
        size_t n = f.size();
        if (type == Exiv2::ImageType::psd && n >= 30) {
            size_t i = 26 + 4 + be32(p + 26);
            if (i + 4 <= n && be32(p + i) <= n - i - 4) parseIrb(p + i + 4, be32(p + i), list);
        } else {
            std::vector<uint8_t> irb;
            static const char photoshop[] = "Photoshop 3.0";
            for (size_t i = 2; i + 4 <= n && p[i] == 0xFF;) {
                uint8_t marker = p[i + 1];
                if (marker == 0xDA || marker == 0xD9) break;
                if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7) || marker == 0xFF) { i += marker == 0xFF ? 1 : 2; continue; }
                size_t length = be16(p + i + 2);
                if (length < 2 || i + 2 + length > n) break;
                if (marker == 0xED && length >= 16 && memcmp(p + i + 4, photoshop, sizeof photoshop) == 0)
                    irb.insert(irb.end(), p + i + 4 + sizeof photoshop, p + i + 2 + length);
                i += 2 + length;
            }
            parseIrb(irb.data(), irb.size(), list);
        }
    } else if (type == Exiv2::ImageType::tiff) {
        ensureRead(h);
        auto it = h->image->exifData().findKey(Exiv2::ExifKey("Exif.Image.ImageResources"));
        if (it != h->image->exifData().end()) {
            std::vector<uint8_t> irb(it->size());
            it->copy(irb.data(), Exiv2::bigEndian);
            parseIrb(irb.data(), irb.size(), list);
        }
    }
    return list;
}

std::string datumValue(const Datum& d)
{
    return d.type == Exiv2::unsignedLong ? std::to_string(d.number) : byteList(d.bytes);
}

bool setDatumValue(Datum* d, const std::string& s)
{
    if (d->type == Exiv2::unsignedLong) {
        char* end = nullptr;
        unsigned long v = strtoul(s.c_str(), &end, 10);
        if (end == s.c_str()) return false;
        d->number = uint32_t(v);
        return true;
    }
    return parseByteList(s, d->bytes);
}

void notSupported(const char* where) { logMessage(catWarning, std::string(where) + ": writing is not supported"); }

template <class C>
typename C::iterator nth(C& c, int32_t i)
{
    if (i < 0 || size_t(i) >= size_t(c.count())) return c.end();
    auto it = c.begin();
    std::advance(it, i);
    return it;
}

}  // namespace

// ================================================================ Common
EXPORT void Common_FreeString(char* s) { delete[] s; }

EXPORT void Log_SetCallback(LogCallback* callback)
{
    std::lock_guard<std::recursive_mutex> lock(g_logLock);
    if (callback) callback->vtbl->AddRef(callback);
    if (g_log) g_log->vtbl->Release(g_log);
    g_log = callback;
    Exiv2::LogMsg::setHandler(callback ? exiv2Handler : Exiv2::LogMsg::defaultHandler);
}

// ================================================================ Image
EXPORT ImageHandle* Image_Open(const char* path)
{
    if (!path) return nullptr;
    return guard<ImageHandle*>("Image_Open", path, nullptr, [&] {
        Exiv2::BasicIo::AutoPtr io(new Exiv2::FileIo(path));
        ImageHandle* h = new ImageHandle;
        h->image = Exiv2::ImageFactory::open(io);
        h->path = path;
        return h;
    });
}

EXPORT void Image_Close(ImageHandle* h) { delete h; }

#define IMAGE_ACTION(NAME, BODY) \
    EXPORT void NAME(ImageHandle* h) { if (h) vguard(#NAME, h->path, [&] { BODY; }); }

IMAGE_ACTION(Image_ReadMetadata, h->image->readMetadata(); h->read = true)
IMAGE_ACTION(Image_WriteMetadata, ensureRead(h); h->image->writeMetadata())
IMAGE_ACTION(Image_ClearExifData, ensureRead(h); h->image->clearExifData())
IMAGE_ACTION(Image_ClearIptcData, ensureRead(h); h->image->clearIptcData())
IMAGE_ACTION(Image_ClearXmpPacket, ensureRead(h); h->image->clearXmpPacket())
IMAGE_ACTION(Image_ClearXmpData, ensureRead(h); h->image->clearXmpData())
IMAGE_ACTION(Image_ClearComment, ensureRead(h); h->image->clearComment())
IMAGE_ACTION(Image_ClearMetadata, ensureRead(h); h->image->clearMetadata(); h->image->clearIccProfile())
IMAGE_ACTION(Image_ClearICCData, ensureRead(h); h->image->clearIccProfile())
IMAGE_ACTION(Image_ClearPSIRData, notSupported("Image_ClearPSIRData"))

EXPORT void Image_SetComment(ImageHandle* h, const char* comment)
{
    if (h) vguard("Image_SetComment", h->path, [&] { ensureRead(h); h->image->setComment(comment ? comment : ""); });
}

EXPORT int32_t Image_Good(ImageHandle* h)
{
    return h ? guard<int32_t>("Image_Good", h->path, 0, [&] { return int32_t(h->image->good()); }) : 0;
}

EXPORT void Image_WriteXmpFromPacket(ImageHandle* h, int32_t flag)
{
    if (h) vguard("Image_WriteXmpFromPacket", h->path, [&] { h->image->writeXmpFromPacket(flag != 0); });
}

STRING_GETTER(Image_MimeType, ImageHandle, h->image->mimeType())
STRING_GETTER(Image_Comment, ImageHandle, (ensureRead(h), h->image->comment()))
STRING_GETTER(Image_XmpPacket, ImageHandle, (ensureRead(h), h->image->xmpPacket()))

EXPORT int32_t Image_PixelWidth(ImageHandle* h)
{
    return h ? guard<int32_t>("Image_PixelWidth", h->path, 0, [&] { ensureRead(h); return int32_t(h->image->pixelWidth()); }) : 0;
}

EXPORT int32_t Image_PixelHeight(ImageHandle* h)
{
    return h ? guard<int32_t>("Image_PixelHeight", h->path, 0, [&] { ensureRead(h); return int32_t(h->image->pixelHeight()); }) : 0;
}

EXPORT int32_t Image_CheckMode(ImageHandle* h, int32_t id)
{
    return h ? guard<int32_t>("Image_CheckMode", h->path, 0, [&] { return int32_t(checkMode(h, id)); }) : 0;
}

EXPORT int32_t Image_SupportsMetadata(ImageHandle* h, int32_t id)
{
    return h ? guard<int32_t>("Image_SupportsMetadata", h->path, 0, [&] { return int32_t(checkMode(h, id) != Exiv2::amNone); }) : 0;
}

EXPORT void Image_SetExifData(ImageHandle* h, Exiv2::ExifData* d)
{
    if (h) vguard("Image_SetExifData", h->path, [&] { ensureRead(h); h->image->setExifData(d ? *d : Exiv2::ExifData()); });
}

EXPORT Exiv2::ExifData* Image_ExifData(ImageHandle* h)
{
    return h ? guard<Exiv2::ExifData*>("Image_ExifData", h->path, nullptr, [&] { return new Exiv2::ExifData(h->image->exifData()); }) : nullptr;
}

EXPORT void Image_SetXmpPacket(ImageHandle* h, const char* packet)
{
    if (h) vguard("Image_SetXmpPacket", h->path, [&] { ensureRead(h); h->image->setXmpPacket(packet ? packet : ""); });
}

EXPORT void Image_SetMetadata(ImageHandle* h, ImageHandle* source)
{
    if (h && source)
        vguard("Image_SetMetadata", h->path, [&] {
            ensureRead(h);
            ensureRead(source);
            h->image->setMetadata(*source->image);
            if (source->image->iccProfileDefined()) h->image->setIccProfile(*source->image->iccProfile());
        });
}

EXPORT void Image_SetIptcData(ImageHandle* h, Exiv2::IptcData* d)
{
    if (h)
        vguard("Image_SetIptcData", h->path, [&] {
            ensureRead(h);
            Exiv2::IptcData data = d ? *d : Exiv2::IptcData();
            bool utf8 = false;
            for (auto& datum : data)
                for (unsigned char c : datum.toString()) utf8 = utf8 || c >= 0x80;
            Exiv2::IptcKey charset("Iptc.Envelope.CharacterSet");
            if (utf8 && data.findKey(charset) == data.end()) data[charset.key()] = std::string("\x1b%G");
            h->image->setIptcData(data);
        });
}

EXPORT Exiv2::IptcData* Image_IptcData(ImageHandle* h)
{
    return h ? guard<Exiv2::IptcData*>("Image_IptcData", h->path, nullptr, [&] { return new Exiv2::IptcData(h->image->iptcData()); }) : nullptr;
}

EXPORT DatumList* Image_ICCData(ImageHandle* h)
{
    if (!h) return nullptr;
    return guard<DatumList*>("Image_ICCData", h->path, nullptr, [&]() -> DatumList* {
        ensureRead(h);
        if (!h->image->iccProfileDefined()) return nullptr;
        Exiv2::DataBuf* profile = h->image->iccProfile();
        return new DatumList(parseIcc(profile->pData_, size_t(profile->size_)));
    });
}

EXPORT DatumList* Image_PSIRData(ImageHandle* h)
{
    if (!h) return nullptr;
    return guard<DatumList*>("Image_PSIRData", h->path, nullptr, [&]() -> DatumList* {
        DatumList list = readPsir(h);
        return list.empty() ? nullptr : new DatumList(list);
    });
}

EXPORT void Image_SetICCData(ImageHandle*, DatumList*) { notSupported("Image_SetICCData"); }
EXPORT void Image_SetPSIRData(ImageHandle*, DatumList*) { notSupported("Image_SetPSIRData"); }

// ================================================================ Exif and IPTC containers
#define EXIV2_CONTAINER(P, DATA, DATUM, KEY)                                                                     \
    EXPORT DATA* P##Data_Create() { return new DATA; }                                                         \
    EXPORT void P##Data_Close(DATA* d) { delete d; }                                                           \
    EXPORT void P##Data_Clear(DATA* d) { if (d) d->clear(); }                                                  \
    EXPORT void P##Data_SortByKey(DATA* d) { if (d) d->sortByKey(); }                                          \
    EXPORT void P##Data_SortByTag(DATA* d) { if (d) d->sortByTag(); }                                          \
    EXPORT int32_t P##Data_Count(DATA* d) { return d ? int32_t(d->count()) : 0; }                              \
    EXPORT DATUM* P##Data_Get(DATA* d, int32_t i)                                                              \
    {                                                                                                           \
        if (!d) return nullptr;                                                                                 \
        auto it = nth(*d, i);                                                                                   \
        return it == d->end() ? nullptr : new DATUM(*it);                                                       \
    }                                                                                                           \
    EXPORT void P##Data_Remove(DATA* d, int32_t i)                                                             \
    {                                                                                                           \
        if (!d) return;                                                                                         \
        auto it = nth(*d, i);                                                                                   \
        if (it != d->end()) d->erase(it);                                                                       \
    }                                                                                                           \
    EXPORT void P##Data_Update(DATA* d, DATUM* x)                                                              \
    {                                                                                                           \
        if (!d || !x) return;                                                                                   \
        vguard(#P "Data_Update", x->key(), [&] {                                                                \
            auto it = d->findKey(KEY(x->key()));                                                                \
            if (it != d->end()) *it = *x;                                                                       \
            else d->add(*x);                                                                                    \
        });                                                                                                     \
    }

EXIV2_CONTAINER(Exif, Exiv2::ExifData, Exiv2::Exifdatum, Exiv2::ExifKey)
EXIV2_CONTAINER(Iptc, Exiv2::IptcData, Exiv2::Iptcdatum, Exiv2::IptcKey)

EXPORT void ExifData_Add(Exiv2::ExifData* d, Exiv2::Exifdatum* x)
{
    if (d && x) vguard("ExifData_Add", x->key(), [&] { d->add(*x); });
}

EXPORT void IptcData_Add(Exiv2::IptcData* d, Exiv2::Iptcdatum* x)
{
    if (d && x)
        vguard("IptcData_Add", x->key(), [&] {
            if (d->add(*x) != 0) logMessage(catWarning, x->key() + " is not repeatable and is already there");
        });
}

EXPORT int32_t IptcData_Load(Exiv2::IptcData* d, const uint8_t* buf, int32_t len)
{
    if (!d || !buf) return -1;
    return guard<int32_t>("IptcData_Load", "", -1, [&] { return int32_t(Exiv2::IptcParser::decode(*d, buf, uint32_t(len))); });
}

// ================================================================ Exif and IPTC datums
#define EXIV2_DATUM(P, DATUM)                                                                                    \
    EXPORT void P##datum_Close(DATUM* x) { delete x; }                                                         \
    STRING_GETTER(P##datum_Key, DATUM, h->key())                                                            \
    STRING_GETTER(P##datum_TagName, DATUM, h->tagName())                                                    \
    STRING_GETTER(P##datum_TagLabel, DATUM, h->tagLabel())                                                  \
    STRING_GETTER(P##datum_TypeName, DATUM, std::string(h->typeName() ? h->typeName() : ""))                 \
    EXPORT uint16_t P##datum_Tag(DATUM* x) { return x ? x->tag() : 0; }                                        \
    EXPORT int32_t P##datum_TypeId(DATUM* x) { return x ? toCsType(x->typeId()) : 0x1ffff; }                   \
    EXPORT int32_t P##datum_TypeSize(DATUM* x) { return x ? int32_t(x->typeSize()) : 0; }                      \
    EXPORT int32_t P##datum_Count(DATUM* x) { return x ? int32_t(x->count()) : 0; }                            \
    EXPORT int32_t P##datum_Size(DATUM* x) { return x ? int32_t(x->size()) : 0; }

EXIV2_DATUM(Exif, Exiv2::Exifdatum)
EXIV2_DATUM(Iptc, Exiv2::Iptcdatum)

EXPORT Exiv2::Exifdatum* Exifdatum_CreateByKey(const char* key)
{
    if (!key) return nullptr;
    return guard<Exiv2::Exifdatum*>("Exifdatum_CreateByKey", key, nullptr, [&] { return new Exiv2::Exifdatum(Exiv2::ExifKey(key)); });
}

EXPORT Exiv2::Exifdatum* Exifdatum_CreateByTag(uint16_t tag, uint16_t ifd)
{
    if (ifd >= sizeof g_ifdGroups / sizeof *g_ifdGroups || !g_ifdGroups[ifd]) return nullptr;
    return guard<Exiv2::Exifdatum*>("Exifdatum_CreateByTag", g_ifdGroups[ifd], nullptr,
                                    [&] { return new Exiv2::Exifdatum(Exiv2::ExifKey(tag, g_ifdGroups[ifd])); });
}

STRING_GETTER(Exifdatum_GroupName, Exiv2::Exifdatum, h->groupName())
STRING_GETTER(Exifdatum_IfdName, Exiv2::Exifdatum, std::string(h->ifdName() ? h->ifdName() : ""))
STRING_GETTER(Exifdatum_IfdItem, Exiv2::Exifdatum, h->groupName())
EXPORT uint16_t Exifdatum_IfdId(Exiv2::Exifdatum* x) { return x ? ifdIdOf(x->groupName()) : 0; }
EXPORT int32_t Exifdatum_Idx(Exiv2::Exifdatum* x) { return x ? int32_t(x->idx()) : 0; }
EXPORT int32_t Exifdatum_SizeDataArea(Exiv2::Exifdatum* x) { return x ? int32_t(x->sizeDataArea()) : 0; }

EXPORT void Exifdatum_GetStringValue(Exiv2::Exifdatum* x, char** ps, int32_t* pn)
{
    if (ps) *ps = nullptr;
    if (pn) *pn = 0;
    if (!x) return;
    vguard("Exifdatum_GetStringValue", x->key(), [&] {
        auto comment = dynamic_cast<const Exiv2::CommentValue*>(&x->value());
        // bytes go out as "%u " each, the form the plug-in's version and UCS-2 readers take, as for ICC values
        bool bytes = !comment && isByteType(x->typeId());
        putString(comment ? commentToPlugin(*comment) : x->toString() + (bytes && x->count() ? " " : ""), ps, pn);
    });
}

template <class DATUM>
int32_t setValue(DATUM* x, const char* value, int32_t type, const char* where)
{
    if (!x || !value) return 0;
    return guard<int32_t>(where, x->key(), 0, [&] {
        std::string s = value;
        if (keepsType(type)) return int32_t(x->setValue(s) == 0);
        Exiv2::Value::AutoPtr v = Exiv2::Value::create(fromCsType(type));
        if (v->read(s) != 0) return int32_t(0);
        x->setValue(v.get());
        return int32_t(1);
    });
}

EXPORT int32_t Exifdatum_SetStringValue(Exiv2::Exifdatum* x, const char* value, int32_t type)
{
    std::string s = value ? value : "";
    if (x && s.compare(0, sizeof g_unicodeCharset - 1, g_unicodeCharset) == 0) s = commentFromPlugin(s);
    // libexiv2 reads a byte list only without the space Exifdatum_GetStringValue puts after its last byte
    else if (x && !s.empty() && s.back() == ' ' &&
             isByteType(x->typeId() != Exiv2::invalidTypeId ? x->typeId() : Exiv2::ExifKey(x->key()).defaultTypeId()))
        s.pop_back();
    return setValue(x, value ? s.c_str() : nullptr, type, "Exifdatum_SetStringValue");
}

EXPORT Exiv2::Iptcdatum* Iptcdatum_CreateByKey(const char* key)
{
    if (!key) return nullptr;
    return guard<Exiv2::Iptcdatum*>("Iptcdatum_CreateByKey", key, nullptr, [&] { return new Exiv2::Iptcdatum(Exiv2::IptcKey(key)); });
}

EXPORT Exiv2::Iptcdatum* Iptcdatum_CreateByTag(uint16_t tag, uint16_t record)
{
    return guard<Exiv2::Iptcdatum*>("Iptcdatum_CreateByTag", std::to_string(record) + ":" + std::to_string(tag), nullptr,
                                    [&] { return new Exiv2::Iptcdatum(Exiv2::IptcKey(tag, record)); });
}

STRING_GETTER(Iptcdatum_RecordName, Exiv2::Iptcdatum, h->recordName())
STRING_GETTER(Iptcdatum_GetStringValue, Exiv2::Iptcdatum, h->toString())
EXPORT uint16_t Iptcdatum_Record(Exiv2::Iptcdatum* x) { return x ? x->record() : 0; }

EXPORT int32_t Iptcdatum_SetStringValue(Exiv2::Iptcdatum* x, const char* value, int32_t type)
{
    if (!x || !value) return 0;
    Exiv2::TypeId t = keepsType(type) ? Exiv2::IptcDataSets::dataSetType(x->tag(), x->record()) : fromCsType(type);
    std::string s = (t == Exiv2::date || t == Exiv2::time) ? iptcDateTime(value, t) : std::string(value);
    return setValue(x, s.c_str(), type, "Iptcdatum_SetStringValue");
}

// ================================================================ ICC and Photoshop resource containers and datums
#define OWN_CONTAINER(P)                                                                                         \
    EXPORT DatumList* P##Data_Create() { return new DatumList; }                                               \
    EXPORT void P##Data_Close(DatumList* d) { delete d; }                                                      \
    EXPORT void P##Data_Clear(DatumList* d) { if (d) d->clear(); }                                             \
    EXPORT int32_t P##Data_Count(DatumList* d) { return d ? int32_t(d->size()) : 0; }                          \
    EXPORT Datum* P##Data_Get(DatumList* d, int32_t i)                                                         \
    {                                                                                                           \
        return d && i >= 0 && size_t(i) < d->size() ? new Datum((*d)[size_t(i)]) : nullptr;                    \
    }                                                                                                           \
    EXPORT void P##Data_Remove(DatumList* d, int32_t i)                                                        \
    {                                                                                                           \
        if (d && i >= 0 && size_t(i) < d->size()) d->erase(d->begin() + i);                                    \
    }                                                                                                           \
    EXPORT void P##Data_Add(DatumList* d, Datum* x) { if (d && x) d->push_back(*x); }                          \
    EXPORT void P##Data_Update(DatumList* d, Datum* x)                                                         \
    {                                                                                                           \
        if (!d || !x) return;                                                                                   \
        for (Datum& y : *d)                                                                                     \
            if (y.kind == x->kind && y.name == x->name) { y = *x; return; }                                     \
        d->push_back(*x);                                                                                       \
    }                                                                                                           \
    EXPORT void P##Data_SortByKey(DatumList* d)                                                                \
    {                                                                                                           \
        if (d) std::stable_sort(d->begin(), d->end(), [](const Datum& a, const Datum& b) {                      \
                   return a.kind != b.kind ? a.kind < b.kind : a.name < b.name; });                             \
    }                                                                                                           \
    EXPORT void P##Data_SortByTag(DatumList* d)                                                                \
    {                                                                                                           \
        if (d) std::stable_sort(d->begin(), d->end(), [](const Datum& a, const Datum& b) {                      \
                   return a.kind != b.kind ? a.kind < b.kind : a.tag != b.tag ? a.tag < b.tag                   \
                                                                             : a.signature < b.signature; });   \
    }                                                                                                           \
    EXPORT void P##datum_Close(Datum* x) { delete x; }                                                         \
    STRING_GETTER(P##datum_Key, Datum, datumKey(*h, ICC_##P))                                                  \
    STRING_GETTER(P##datum_TagName, Datum, h->name)                                                            \
    STRING_GETTER(P##datum_TagLabel, Datum, h->name)                                                           \
    STRING_GETTER(P##datum_TypeName, Datum, std::string(Exiv2::TypeInfo::typeName(Exiv2::TypeId(h->type))))   \
    STRING_GETTER(P##datum_GetStringValue, Datum, datumValue(*h))                                              \
    EXPORT uint16_t P##datum_Tag(Datum* x) { return x ? x->tag : 0; }                                          \
    EXPORT int32_t P##datum_TypeId(Datum* x) { return x ? x->type : 0x1ffff; }                                 \
    EXPORT int32_t P##datum_TypeSize(Datum* x) { return x ? int32_t(Exiv2::TypeInfo::typeSize(Exiv2::TypeId(x->type))) : 0; } \
    EXPORT int32_t P##datum_Count(Datum* x) { return x ? (x->type == Exiv2::unsignedLong ? 1 : int32_t(x->bytes.size())) : 0; } \
    EXPORT int32_t P##datum_Size(Datum* x) { return x ? (x->type == Exiv2::unsignedLong ? 4 : int32_t(x->bytes.size())) : 0; } \
    EXPORT int32_t P##datum_SizeDataArea(Datum*) { return 0; }                                                 \
    EXPORT int32_t P##datum_SetStringValue(Datum* x, const char* value, int32_t)                               \
    {                                                                                                           \
        return x && value ? int32_t(setDatumValue(x, value)) : 0;                                               \
    }

const bool ICC_ICC = true, ICC_PSIR = false;
OWN_CONTAINER(ICC)
OWN_CONTAINER(PSIR)

STRING_GETTER(ICCdatum_Signature, Datum, h->signature)
STRING_GETTER(ICCdatum_GroupName, Datum, std::string(h->kind == 1 ? "ICCHeader" : "ICCProfile"))
STRING_GETTER(ICCdatum_ICCName, Datum, std::string(h->kind == 1 ? "ICCHeader" : "ICCProfile"))
STRING_GETTER(PSIRdatum_GroupName, Datum, std::string("ImageResources"))
EXPORT uint16_t ICCdatum_ICCID(Datum* x) { return x ? x->kind : 0; }

EXPORT Datum* ICCdatum_CreateByTag(uint16_t tag, uint16_t iccid)
{
    return iccid == 1 && tag >= 1 && tag <= g_iccHeaderFields ? new Datum(iccHeaderDatum(tag)) : nullptr;
}

EXPORT Datum* ICCdatum_CreateBySignature(const char* signature, uint16_t iccid)
{
    return signature && iccid == 2 && strlen(signature) == 4 ? new Datum(iccProfileDatum(signature)) : nullptr;
}

EXPORT Datum* ICCdatum_CreateByKey(const char* key)
{
    std::string k = key ? key : "";
    for (int field = 1; field <= g_iccHeaderFields; field++)
        if (k == std::string("ICC.ICCHeader.") + g_iccHeader[field]) return new Datum(iccHeaderDatum(field));
    const std::string profile = "ICC.ICCProfile.";
    if (k.compare(0, profile.size(), profile) != 0) return nullptr;
    std::string name = k.substr(profile.size());
    for (auto& t : g_iccTags) if (name == t[1]) return new Datum(iccProfileDatum(t[0]));
    return name.size() == 4 ? new Datum(iccProfileDatum(name)) : nullptr;
}

EXPORT Datum* PSIRdatum_CreateByTag(uint16_t tag, uint16_t) { return new Datum(psirDatum(tag)); }

EXPORT Datum* PSIRdatum_CreateByKey(const char* key)
{
    std::string k = key ? key : "";
    const std::string prefix = "Photoshop.ImageResources.";
    if (k.compare(0, prefix.size(), prefix) != 0) return nullptr;
    std::string name = k.substr(prefix.size());
    for (auto& p : g_psirNames) if (name == p.name) return new Datum(psirDatum(p.id));
    unsigned id = 0;
    return sscanf(name.c_str(), "0x%4X", &id) == 1 ? new Datum(psirDatum(uint16_t(id))) : nullptr;
}
