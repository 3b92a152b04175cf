/*
 * Turns stored note records for one sxs and typObj pair into note DTOs, and creates, reads,
 * updates, deletes and recolors them, always for the pair fixed at construction. All storage calls
 * go through an IGGindpoz object that is created lazily. Edit and delete rights for each note come
 * from a GGindpozPermissions instance, built from a database parameter and the pair's current last
 * por_cislo. Update, Delete and ChangeColor each re-read the stored note to check these rights
 * first. Create rebuilds the permissions because the new note becomes the last one.
 */
using Telvovio.General;
using Telvovio.General.ApplicationClient;
using Telvovio.Gin.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvovio.Gin.Client
{
    public class GGIndpozNoteDtoProvider : GAppLogicClient
    {
        /// <summary>
        /// Backing cache for the _gindpoz property; it stays null until first use.
        /// </summary>
        private IGGindpoz _tmpgindpoz;
        /// <summary>
        /// Not readonly because Create replaces it. Its last-note number is fixed when it is built,
        /// so it has to be rebuilt whenever a newer note is added.
        /// </summary>
        private GGindpozPermissions _permissions;
        private readonly string _sxs;
        private readonly short _typObj;

        /// <summary>
        /// Rejects a null or empty sxs and a zero typObj before any storage access. It then reads
        /// the pair's highest por_cislo so that rules limited to the last note know which note that
        /// is.
        /// </summary>
        public GGIndpozNoteDtoProvider(GUserProcess userProcess, string sxs, short typObj) : base(userProcess)
        {
            if (string.IsNullOrEmpty(sxs))
            {
                throw new GArgumentException(31400012, 31400010, "Sxs");
            }
            if (typObj == 0)
            {
                throw new GArgumentException(31400013, 31400010, "TypObj");
            }
            // Runs before _sxs and _typObj are assigned, so it passes the arguments directly; the
            // lazy _gindpoz property already provides the storage object here.
            var lastPorCislo = _gindpoz.LastPorCislo(sxs, typObj, fromBySxs: true);
            this._permissions = new GGindpozPermissions(userProcess, lastPorCislo);
            this._sxs = sxs;
            this._typObj = typObj;
        }

        #region helpful properties

        /// <summary>
        /// Creates the storage object on first access and reuses it for the rest of this provider's
        /// life.
        /// </summary>
        private IGGindpoz _gindpoz
        {
            get
            {
                if (_tmpgindpoz == null)
                {
                    _tmpgindpoz = base.UserProcess.CreateObject<IGGindpoz>();
                }
                return _tmpgindpoz;
            }
        }

        #endregion helpful properties

        #region helpful methods

        /// <summary>
        /// Maps a storage DTO to the client note; a null input gives null. Id joins sxs, typ_obj
        /// and por_cislo with '@', so "A", 3 and 7 give "A@3@7". isActive is true only when
        /// aktivita equals 100, and category is verejna as text. Permissions use the current
        /// GGindpozPermissions, so the result depends on which note was last when that instance was
        /// built.
        /// </summary>
        public GGindpozNoteDto FromGindpozDto(GGindpozDto dto)
        {
            if (dto == null)
            {
                return null;
            }
            return new GGindpozNoteDto()
            {
                author = dto.ixs_fun_txt,
                category = dto.verejna.ToString(),
                dateCreated = dto.dat_mpd,
                dateModified = dto.dat_zmena,
                editor = dto.zmenu_prov_txt,
                Id = dto.sxs + "@" + dto.typ_obj + "@" + dto.por_cislo,
                isActive = dto.aktivita == 100,
                isOwn = _permissions.IsOwn(dto),
                Permissions = _permissions.GetNotePermission(dto),
                porCislo = dto.por_cislo,
                uzo = dto.uzo,
                sxs = dto.sxs,
                text = dto.poznamka,
                typObj = dto.typ_obj
            };
        }

        #endregion helpful methods

        public bool IsCreatePermitted => _permissions.IsCreatePermitted;

        /// <summary>
        /// Only embryo.category and embryo.text are used; category "0" is passed as isPrivate true
        /// and any other value as false. Add returns no number, so the new note is taken to be the
        /// pair's last por_cislo. Permissions are rebuilt around that number before the note is
        /// read back.
        /// </summary>
        public GGindpozNoteDto Create(GGindpozNoteDto embryo)
        {
            _gindpoz.Add(_sxs, _typObj, isPrivate: embryo.category == "0", text: embryo.text);
            var porCislo = _gindpoz.LastPorCislo(_sxs, _typObj, fromBySxs: true);
            _permissions = new GGindpozPermissions(base.UserProcess, porCislo);
            return this.ReadByPorCislo(porCislo);
        }

        /// <summary>
        /// Category is normalised after mapping: "0" stays as it is and any other value becomes
        /// "20". The list is materialised so that entries can be replaced in place.
        /// </summary>
        public IEnumerable<GGindpozNoteDto> Read(bool activeOnly)
        {
            var l = _gindpoz.List(_sxs, _typObj, activeOnly).Select(this.FromGindpozDto).ToList();

            for (int i = 0; i < l.Count; i++)
            {
                var note = l[i];
                if (note.category != "0")
                {
                    note.category = "20";
                }
                l[i] = note;
            }

            return l;
        }

        public GGindpozNoteDto ReadByPorCislo(int porCislo)
        {
            return this.FromGindpozDto(_gindpoz.One(_sxs, _typObj, porCislo));
        }

        /// <summary>
        /// Edit rights are checked on the stored note, not on the incoming one, so a Permissions
        /// value set by the caller has no effect. Category "0" again marks the note as private.
        /// </summary>
        public GGindpozNoteDto Update(GGindpozNoteDto note)
        {
            // Bit test: under LastOwnRestrictDelete the owner's last note has Permissions 1, so
            // this check passes while the PermitDelete check in Delete fails.
            if ((this.ReadByPorCislo(note.porCislo).Permissions & GGindpozPermissions.PermitEdit) == 0)
            {
                throw new GNonFatalException(31400015, 31400011,
                    this.GetResourceText(31400015))
                {
                    Category = ExceptionCategory.PPEUserLogicFatal
                };
            }
            _gindpoz.Edit(_sxs, _typObj, note.porCislo, note.category == "0", note.text);
            return this.ReadByPorCislo(note.porCislo);
        }

        /// <summary>
        /// Fails in three distinct ways: no note with that number, no delete right, or a storage
        /// delete that affects zero rows.
        /// </summary>
        public void Delete(int porCislo)
        {
            var read = this.ReadByPorCislo(porCislo);
            if (read == null)
            {
                throw new GException(31400016, 31400014, porCislo);
            }
            if ((read.Permissions & GGindpozPermissions.PermitDelete) == 0)
            {
                throw new GNonFatalException(31400017, 31400011,
                    this.GetResourceText(31400017))
                {
                    Category = ExceptionCategory.PPEUserLogicFatal
                };
            }
            if (_gindpoz.Delete(_sxs, _typObj, porCislo) == 0)
            {
                throw new GException(31400018, 31400016);
            }
        }

        /// <summary>
        /// Only porCislo and uzo are taken from the incoming note; the stored note must exist and
        /// carry the edit right.
        /// </summary>
        public void ChangeColor(GGindpozNoteDto note)
        {
            var porCislo = note.porCislo;
            var read = this.ReadByPorCislo(porCislo);
            if (read == null)
            {
                throw new GException(32000001, 32000001, note.porCislo);
            }
            if ((read.Permissions & GGindpozPermissions.PermitEdit) == 0)
            {
                throw new GNonFatalException(32000003, 32000003);
            }
            _gindpoz.ChangeColor(_sxs, _typObj, note.porCislo, note.uzo);
        }
    }

    /// <summary>
    /// Derives create, edit and delete rights from the gin_rez_pozn database parameter; edit and
    /// delete are bit flags combined with |.
    /// </summary>
    internal class GGindpozPermissions
    {
        public const int PermitEdit = 1;
        public const int PermitDelete = 2;

        public readonly bool IsCreatePermitted;
        public readonly Func<GGindpozDto, int> GetNotePermission;

        #region permission checking functions

        public bool IsOwn(GGindpozDto note)
        {
            // A note is owned when its ixs_fun equals the session IxsFun captured in the
            // constructor.
            return note.ixs_fun == this.CurrentUser;
        }

        private string CurrentUser { get; set; }

        #endregion permission checking functions

        #region constructor

        public GGindpozPermissions(GUserProcess userProcess, int lastPorCislo)
        {
            // LastOwn is passed as the default value for the parameter.
            var p = (GNotePriviledgesEnum)userProcess.Configuration.GetDatabaseParameter("gin_rez_pozn", defaultValue: (int)GNotePriviledgesEnum.LastOwn);
            // Creating is allowed under every rule except None.
            IsCreatePermitted = p != GNotePriviledgesEnum.None;
            CurrentUser = userProcess.SessionInfo.IxsFun;

            // Example with lastPorCislo 5: All gives 3 to every note, and AllOwn gives 3 to the
            // user's own notes. Last gives 3 only to note 5, and LastOwn does so only if note 5 is
            // the user's own. LastOwnRestrictDelete gives 1 in that same case, and None gives 0.
            switch (p)
            {
                case GNotePriviledgesEnum.All:
                    GetNotePermission = (GGindpozDto note) => { return PermitEdit | PermitDelete; };
                    break;

                case GNotePriviledgesEnum.AllOwn:
                    GetNotePermission = (GGindpozDto note) => { return IsOwn(note) ? PermitEdit | PermitDelete : 0; };
                    break;

                case GNotePriviledgesEnum.Last:
                    GetNotePermission = (GGindpozDto note) => { return note?.por_cislo == lastPorCislo ? PermitEdit | PermitDelete : 0; };
                    break;

                case GNotePriviledgesEnum.LastOwn:
                    GetNotePermission = (GGindpozDto note) => { return IsOwn(note) && (note?.por_cislo == lastPorCislo) ? PermitEdit | PermitDelete : 0; };
                    break;

                case GNotePriviledgesEnum.LastOwnRestrictDelete:
                    GetNotePermission = (GGindpozDto note) => { return IsOwn(note) && (note?.por_cislo == lastPorCislo) ? PermitEdit : 0; };
                    break;

                case GNotePriviledgesEnum.None:
                    GetNotePermission = (GGindpozDto note) => { return 0; };
                    break;
            }
        }

        #endregion constructor
    }
}
