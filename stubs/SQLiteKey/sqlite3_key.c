/*
 * スタブ: SQLite のページ暗号化 sqlite3_key / sqlite3_rekey の代替。
 * 暗号化は Windows 版の SQLite.Interop.dll にしかなく、Linux 版では呼び出しが
 * EntryPointNotFoundException になる。ここでは鍵を受け取って SQLITE_OK を返すだけで、
 * ファイルは暗号化されない。このライブラリは本物の SQLite.Interop.dll にリンクされ、
 * ほかの関数はすべてそちらで解決される。
 */
#define SQLITE_OK 0

int sqlite3_key(void *db, const void *key, int keyLength)
{
    (void)db;
    (void)key;
    (void)keyLength;
    return SQLITE_OK;
}

int sqlite3_rekey(void *db, const void *key, int keyLength)
{
    (void)db;
    (void)key;
    (void)keyLength;
    return SQLITE_OK;
}
