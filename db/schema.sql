-- Esquema de la base de datos de la Facultad: las tablas y columnas que usa el programa.
CREATE TABLE dbo.Facultad (
    nombre VARCHAR(100),
    clave_zaltano VARCHAR(10),
    ServicioZaltano INT
);

CREATE TABLE dbo.Carreras (
    clave_carrera VARCHAR(10) PRIMARY KEY
);

CREATE TABLE dbo.PlanesEstudios (
    clave_carrera VARCHAR(10),
    clave_plan_estudios VARCHAR(10),
    plan_vigente INT
);

CREATE TABLE dbo.Materias (
    clave_materia VARCHAR(10) PRIMARY KEY,
    nombre VARCHAR(100),
    clave_area VARCHAR(2)
);

CREATE TABLE dbo.MateriasxPlanEstudio (
    clave_carrera VARCHAR(10),
    clave_plan_estudios VARCHAR(10),
    clave_materia VARCHAR(10)
);

CREATE TABLE dbo.CiclosEscolares (
    clave_ciclo_escolar VARCHAR(9),
    periodo VARCHAR(2),
    inicio_semestre DATE,
    fin_semestre DATE
);

CREATE TABLE dbo.salones (
    clave_salon VARCHAR(10) PRIMARY KEY,
    nombre VARCHAR(30),
    capacidad INT,
    clave_edificio VARCHAR(10),
    clave_piso VARCHAR(10),
    ubicacion VARCHAR(30),
    tipo_aula INT,
    activa INT,
    control_de_acceso INT
);

CREATE TABLE dbo.Profesores (
    rpe_profesor VARCHAR(10) PRIMARY KEY,
    nombre VARCHAR(60),
    apellido_paterno VARCHAR(60),
    apellido_materno VARCHAR(60),
    sexo VARCHAR(1),
    horas_periodo1 INT,
    horas_periodo2 INT,
    clave_habitat VARCHAR(10),
    clave_grado VARCHAR(2),
    clave_entidad VARCHAR(5),
    clave_subentidad VARCHAR(5),
    id_usuario_modifica VARCHAR(10)
);

CREATE TABLE dbo.ProfesoresMateriasHorario (
    rpe_profesor VARCHAR(10),
    clave_materia VARCHAR(10),
    clave_grupo VARCHAR(5),
    clave_ciclo_escolar VARCHAR(9),
    periodo VARCHAR(2),
    clave_salon VARCHAR(10),
    dias VARCHAR(6),
    hora_inicio VARCHAR(5),
    hora_final VARCHAR(5),
    clave_materia_estatus INT,
    clave_carrera_materia VARCHAR(10),
    capacidad INT,
    clave_paquete VARCHAR(2),
    capacidad_intermedia INT,
    id_motivo_disponibilidad INT,
    rpe_profesor_sustituye VARCHAR(10),
    fecha_modificacion DATE,
    clave_plan_estudios VARCHAR(10),
    firma INT,
    id_idioma_materia INT,
    vigencia_inicial DATE,
    vigencia_final DATE,
    clave_nombramiento INT,
    clave_percepcion INT,
    justificacion_siia INT,
    enviar_a_nomina INT,
    modular INT
);

CREATE TABLE dbo.AlumnosCarreras (
    clave_unica VARCHAR(10),
    clave_carrera VARCHAR(10),
    clave_plan_estudios VARCHAR(10),
    generacion VARCHAR(4),
    activo INT
);

CREATE TABLE dbo.AlumnosInscripciones (
    clave_unica VARCHAR(10),
    clave_grupo VARCHAR(5),
    clave_materia VARCHAR(10),
    clave_ciclo_escolar VARCHAR(9),
    periodo VARCHAR(2),
    num_oportunidad INT,
    clave_carrera_materia VARCHAR(10),
    id_tipo_modalidad INT,
    id_edo_inscripcion INT,
    cve_carrera VARCHAR(10),
    cve_plan_estudios VARCHAR(10),
    activo INT,
    fecha_inscripcion DATE,
    modificado VARCHAR(30),
    inscribio VARCHAR(30),
    generacion VARCHAR(4),
    clave_paquete VARCHAR(2),
    id_tipo_electiva INT,
    clave_materia_revalidacion_normal VARCHAR(10),
    inscribioxpaquete INT
);

CREATE TABLE dbo.AlumnosPre_Inscripciones (
    clave_unica VARCHAR(10),
    clave_ciclo_escolar VARCHAR(9),
    periodo VARCHAR(2),
    clave_materia VARCHAR(10),
    num_oportunidad INT,
    id_tipo_modalidad INT
);

CREATE TABLE dbo.LogInscripciones (
    clave_unica VARCHAR(10),
    clave_materia VARCHAR(10),
    fecha_hora DATE,
    clave_grupo VARCHAR(5),
    clave_ciclo_escolar VARCHAR(9),
    periodo VARCHAR(2),
    id_estado_log INT,
    modifico VARCHAR(30),
    error VARCHAR(100),
    id_logaplicacion INT,
    id_logtipoproceso INT,
    id_logtramite INT,
    id_logproceso INT,
    id_proceso VARCHAR(5),
    clave_ciclo_escolar_tramite VARCHAR(9),
    periodo_tramite VARCHAR(2),
    id_logcalendario INT,
    clave_carrera VARCHAR(10),
    clave_plan_estudios VARCHAR(10),
    generacion VARCHAR(4),
    dir VARCHAR(50),
    maquina VARCHAR(50),
    otros VARCHAR(50),
    id_logtipo_proceso INT
);
