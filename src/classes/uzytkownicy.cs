/*
 * Checks users and permissions in the isz database for the service module and keeps the logged-in
 * user in static state. VerifyLogin stores the user's idu, which the one-argument
 * SprawdzUprawnienie and GetCurrentUzytkownik then use, so it must run first. GetCurrentUzytkownik
 * copies the user's details into UserInfo's static fields. Each method opens MainForm's shared
 * isz2 connection and closes it again.
 */
namespace servis.classes
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public class uzytkownicy
    {
        /// <summary>
        /// Static fields, so one logged-in user per process; the names match the columns read in
        /// GetCurrentUzytkownik.
        /// </summary>
        public class UserInfo
        {
            public static string login, email;
            public static string nazwisko, imie;
            public static int id_serwisu;
        }

        /// <summary>
        /// Id of the user accepted by the last successful VerifyLogin.
        /// </summary>
        public static int idu;

        public static bool VerifyLogin(string login)
        {
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));

            try
            {
                // Accepts only an active user with at least one permission whose identifier
                // matches serwis_% case-insensitively; in ILIKE the underscore matches any single
                // character. Any failure, including a result that can't be cast to int, returns
                // false and leaves idu unchanged.
                idu = (int)MainForm.isz2.GetValueSQL("SELECT DISTINCT uzytkownicy.idu FROM uzytkownicy, uprawnienia, powiazania, semafory WHERE uzytkownicy.idu = uprawnienia.idu AND uprawnienia.idk = powiazania.idk AND powiazania.ids = semafory.ids AND uzytkownicy.aktywny = 'TRUE' AND semafory.identyfikator ILIKE 'serwis_%' AND login = '" + (login ?? "").Replace("'", "''") + "'");
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
        }
        public static bool SprawdzUprawnienie(string ident)
        {
            return SprawdzUprawnienie(ident, idu);
        }
        /// <summary>
        /// True when the active user idu holds the permission with exactly this identifier. Query
        /// errors are not caught and reach the caller.
        /// </summary>
        public static bool SprawdzUprawnienie(string ident, int idu)
        {
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));

            try
            {
                object id = MainForm.isz2.GetValueSQL("SELECT semafory.ids FROM uzytkownicy, uprawnienia, powiazania, semafory WHERE uzytkownicy.idu = uprawnienia.idu AND uprawnienia.idk = powiazania.idk AND powiazania.ids = semafory.ids AND uzytkownicy.aktywny = 'TRUE' AND semafory.identyfikator = '" + (ident ?? "").Replace("'", "''") + "' AND uzytkownicy.idu = " + idu);

                return id == null ? false : true;
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
        }
        public static void GetCurrentUzytkownik()
        {
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));

            try
            {
                try
                {
                    // Both reads fail silently; if this first row is missing, neither part is
                    // loaded.
                    DataRow rowLogin = MainForm.isz2.GetDTFromDB("SELECT login, email, id_serwisu FROM uzytkownicy WHERE idu = " + idu).Rows[0];
                    system.FillFields<UserInfo>(rowLogin);

                    DataRow rowImie = MainForm.isz2.GetDTFromDB("SELECT nazwisko, imie FROM uzytkownicy_wewnetrzni WHERE idu = " + idu).Rows[0];
                    system.FillFields<UserInfo>(rowImie);
                }
                catch { }
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
        }

        /// <summary>
        /// Active users with a surname and a serwis permission, as surname and first name plus
        /// login, sorted by that text.
        /// </summary>
        public DataTable DajSerwisantow()
        {
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));

            DataTable dt = MainForm.isz2.GetDTFromDB("SELECT DISTINCT uzytkownicy_wewnetrzni.nazwisko || ' ' || uzytkownicy_wewnetrzni.imie AS nazwa, uzytkownicy.login FROM uzytkownicy, uprawnienia, powiazania, semafory, uzytkownicy_wewnetrzni WHERE uzytkownicy.idu = uprawnienia.idu AND uprawnienia.idk = powiazania.idk AND powiazania.ids = semafory.ids AND uzytkownicy.aktywny = 'TRUE' AND uzytkownicy_wewnetrzni.idu = uzytkownicy.idu AND uzytkownicy_wewnetrzni.nazwisko <> '' AND semafory.identyfikator ILIKE 'serwis_%' ORDER BY nazwa");

            MainForm.isz2.CloseConnectionDB();

            return dt;
        }

        public static string DajImieNazwisko(string login)
        {
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));

            try
            {
                return MainForm.isz2.GetValueSQL(string.Format("SELECT uzytkownicy_wewnetrzni.nazwisko || ' ' || uzytkownicy_wewnetrzni.imie FROM uzytkownicy INNER JOIN uzytkownicy_wewnetrzni ON uzytkownicy_wewnetrzni.idu = uzytkownicy.idu WHERE uzytkownicy.login = '{0}'", (login ?? "").Replace("'", "''"))).ToString();
            }
            catch
            {
                return null;
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
        }
        /// <summary>
        /// Returns 5 when the login is unknown or the value can't be cast to int.
        /// </summary>
        public static int DajIdSerwisu(string login)
        {
            MainForm.isz2.OpenDB(Database.GetConnectionStr("isz"));

            try
            {
                return (int)MainForm.isz2.GetValueSQL(string.Format("SELECT id_serwisu FROM uzytkownicy WHERE uzytkownicy.login = '{0}'", (login ?? "").Replace("'", "''")));
            }
            catch
            {
                return 5;
            }
            finally
            {
                MainForm.isz2.CloseConnectionDB();
            }
        }
    }
}
